/*
 * Typewriter dialogue advanced on demand; Ecstasy calls it at its gauge stages. serihuStart
 * completes a line that is still being typed and then starts the next one. The index advances only
 * when a line finishes, either by typing out or through FinishDialogue. GetDialogueIndex maps the
 * counter so entries 0–6 play once and later calls cycle through 4, 5 and 6.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class Serihu : MonoBehaviour
{
    public Text textComponent; // テキストを表示するUIコンポーネント
    public Text dialogueText;  // セリフを表示するUIテキストコンポーネント
    public string ComponentOut;  // 外部から取得したセリフUIテキストコンポーネント
    public string[] dialogues; // 表示するセリフ配列
    private int currentIndex = 0; // 現在のセリフインデックス
    private Coroutine currentCoroutine = null; // 現在実行中のコルーチン
    private bool isTyping = false; // 文字表示中かどうか

    void Start()
    {
       if (dialogues == null || dialogues.Length == 0)
        {
            Debug.LogWarning("Dialogues array is empty or null.");
        }

        if (dialogueText == null)
        {
            Debug.LogError("DialogueText is not assigned in the inspector.");
            // Without a text target nothing is shown, not even the first line.
            return;
        }

        NextDialogue();
    }

    void Update()
    {
       
    }

    public void serihuStart()
    {
       if (isTyping)
        {
            FinishDialogue(); // 表示中のセリフを即座に終了
            // FinishDialogue has already moved the index past the interrupted line, so this starts
            // the one after it.
            NextDialogue();   // 次のセリフを表示
        }
        else
        {
            NextDialogue();
        }
    }

     private void NextDialogue()
    {
        if (dialogues == null || dialogueText == null)
        {
            Debug.LogError("Dialogues or DialogueText is not properly set.");
            return;
        }

        int index = GetDialogueIndex();

        // With fewer than seven dialogues, the mapped index can fall outside the array, and the
        // text is cleared instead.
        if (index >= 0 && index < dialogues.Length)
        {
            // インデックスが範囲内ならセリフ表示
            if (currentCoroutine != null)
            {
                StopCoroutine(currentCoroutine);
                currentCoroutine = null;
            }
            
            currentCoroutine = StartCoroutine(DisplayDialogue(dialogues[index]));
        }
        else
        {
            // 範囲外ならテキストを空にする
            dialogueText.text = "";
        }
    }

    IEnumerator DisplayDialogue(string dialogue)
    {
        isTyping = true; // 文字表示開始

        if (dialogueText == null)
        {
            Debug.LogError("DialogueText is not assigned.");
            yield break;
        }

        dialogueText.text = "";
        foreach (char letter in dialogue)
        {
            dialogueText.text += letter;
            yield return new WaitForSeconds(0.1f); // 一文字ずつ表示
        }

        isTyping = false; // 文字表示終了
        // The index advances only at the end of typing, so a coroutine stopped midway leaves the
        // same line for the next call.
        currentIndex++;   // 次回用にインデックスを進める
    }

    private void FinishDialogue()
    {
        if (dialogues == null || dialogueText == null)
        {
            Debug.LogError("Dialogues or DialogueText is not properly set.");
            return;
        }

        // 表示中のコルーチンを停止し、即座に全セリフを表示
        if (currentCoroutine != null)
        {
            StopCoroutine(currentCoroutine);
            currentCoroutine = null;
        }

        int index = GetDialogueIndex();

        if (index >= 0 && index < dialogues.Length)
        {
            dialogueText.text = dialogues[index]; // 全文字を即座に表示
            // The flag is cleared here because the stopped coroutine never reaches its own reset.
            isTyping = false; // 表示終了
            currentIndex++;   // 次回用にインデックスを進める
        }
        else
        {
            dialogueText.text = ""; // 範囲外の場合はリセット
        }
    }

    int GetDialogueIndex()
{
    if (currentIndex < 7)
    {
        // 0～6は通常通りのインデックスを使用
        return currentIndex;
    }
    else
    {
        // 7以降は4,5,6を循環させ、クランプする範囲内に収める
        int loopSection = (currentIndex - 4) % 3;
        return 4 + loopSection;
    }
}
    

}
