/*
 * Picks a result-screen comment from the last stage's score in data.json and types it out one
 * character at a time. LoadData reads slot 4 for the stage and slot stage-1 for the score. It then
 * passes a sentence index to StartNextSentence, which replaces any running line and starts the
 * typewriter coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System;

public class ResultSerihu : MonoBehaviour
{
    public float delay = 0.1f;
    public Text textField;
    public string[] sentences;
    private Coroutine currentCoroutine = null;
    public bool demo;
    private string ClearData = "data.json";
    private int currentIndex = 0;
       private ClearNumbersData clearNumbersData;
      private int stage;
    [System.Serializable]
    public class ClearNumbersData
    {
        public int[] numbers; // JSON内でnumbersが配列の場合
    }

    void Start()
    {
    textField.text = "";
        LoadData();
    }

     public void StartNextSentence(int targetIndex = -1)
    {
        // 現在の台詞が表示中の場合は中止
        if (currentCoroutine != null)
        {
            StopCoroutine(currentCoroutine);
            textField.text = ""; // テキストをリセット
        }

        // 指定されたインデックスが有効な範囲なら更新
        if (targetIndex >= 0 && targetIndex < sentences.Length)
        {
            currentIndex = targetIndex;
        }

       

        // 次のセリフの表示を開始
        currentCoroutine = StartCoroutine(ShowNextSentence());
    }

    IEnumerator ShowNextSentence()
    {
        // セリフが存在しない場合は終了
        if (currentIndex >= sentences.Length)
        {
            currentCoroutine = null;
            yield break;
        }

    
            // セリフの表示開始前にテキストを初期化
            textField.text = "";

            string sentence = sentences[currentIndex];

            // 文字列を1文字ずつ表示
            foreach (char letter in sentence)
            {
                textField.text += letter;
                yield return new WaitForSeconds(delay); // 次の文字表示まで待機
            }

            // 現在のセリフ表示を終了
            currentIndex++;

        
        // コルーチン終了時に自動的にリセット
        currentCoroutine = null;
    }

     void LoadData()
    {
      
        string jsonString = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, ClearData));
        clearNumbersData = JsonUtility.FromJson<ClearNumbersData>(jsonString);
        stage = clearNumbersData.numbers[4];
           // Thresholds are checked in order: a negative score uses sentence 4, up to 500 sentence
           // 0, up to 2000 sentence 1, up to 3000 sentence 2, and anything higher sentence 3. For
           // example, 2500 points picks sentence 2.
           if (clearNumbersData.numbers[stage - 1] < 0)
        {
            StartNextSentence(4);
        }
           else if (clearNumbersData.numbers[stage - 1] <= 500)
        {
            StartNextSentence(0);
        }
        else if (clearNumbersData.numbers[stage - 1] <= 2000)
        {
            StartNextSentence(1); // 条件に応じたセリフ1
        }
        else if (clearNumbersData.numbers[stage - 1] <= 3000)
        {
            StartNextSentence(2); // 条件に応じたセリフ2
        }
        else if (clearNumbersData.numbers[stage - 1] <= 3500)
        {
            StartNextSentence(3); // 条件に応じたセリフ3
        }
        else 
        {
            StartNextSentence(3); // 条件に応じたセリフ3
        }
    }
}
