/*
 * Typewriter dialogue driven by event calls. Start shows the first sentence. eventstart counts
 * calls: it switches the animator and shows a sentence when its serihu counter is at 6, and again
 * at 7, where it also enables the Eveon button. Beyond that, eventstart does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OverSerihu : MonoBehaviour
{
    public float delay = 0.1f;
 

    public Animator animator;
      public Eveon ev;

    public Text textField;
    public string[] sentences;
    private int suu;
    private int currentIndex = 0;
    private Coroutine currentCoroutine = null;
    public bool demo;
    public int serihu;

    void Start()
    {
        textField.text = "";
        StartNextSentence();
    }

   

   public void eventstart()
        {
            // With serihu starting at 0, the first six calls only advance the counter.
            if(serihu <= 5)
            {
                serihu ++;
            }
            
            else if (serihu == 6)
            {
                animator.SetInteger("anime", 1);
                serihu ++;
                StartNextSentence();
            }
            
             else if (serihu == 7)
            {
                animator.SetInteger("anime", 2);
                 ev.EnableButton();
                StartNextSentence();
                serihu ++;
            }
        }
    

     void StartNextSentence()
    {
        // すでに台詞が表示中の場合は一旦停止
        if (currentCoroutine != null)
        {
            StopCoroutine(currentCoroutine);
            textField.text = ""; // テキストをリセット
        }

        // 新しいセリフの表示を開始
        currentCoroutine = StartCoroutine(ShowNextSentence());
    }


    IEnumerator ShowNextSentence()
    {
        suu ++;
         // suu counts every start, so at most three sentences are typed: the one from Start plus
         // the two from eventstart. Later starts only clear the coroutine handle.
         if(suu < 4)
         {
        // セリフの表示開始前にテキストを初期化
        textField.text = "";

        string sentence = sentences[currentIndex];
        // インデックスを進めて次のセリフに備える
        currentIndex = (currentIndex + 1) % sentences.Length;

      

            // 文字列を1文字ずつ表示
            foreach (char letter in sentence)
            {
                textField.text += letter;
                yield return new WaitForSeconds(delay); // 次の文字表示まで待機
            }

            // 次のセリフを表示するまで少し待機
            yield return new WaitForSeconds(1f);
         }
        
        // コルーチン終了時に自動的にリセット
          currentCoroutine = null;
        
    }

    /// <summary>
    /// Loads the Bonus4 scene by name.
    /// </summary>
    public void load()
    {
        SceneManager.LoadScene("Bonus4"); 
    }



}
