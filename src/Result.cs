/*
 * Result screen. It reads data.json from StreamingAssets, takes the stage from slot 4, and
 * compares that stage's latest score in slot stage-1 with its best in slot stage+5. A score at or
 * above the best is written back as the new best and shown in both texts. Otherwise uiText shows
 * the score and uiText2 the best.
 */
using System.IO;
using System;
using UnityEngine;
using Newtonsoft.Json;

using UnityEngine.UI;

public class Result : MonoBehaviour
{
    private string ClearData = "data.json";
    private ClearNumbersData clearNumbersData;
    public int stage;
   
    public Text uiText;
    public Text uiText2;

    [System.Serializable]
    public class ClearNumbersData
    {
        public int[] numbers; // JSON内でnumbersが配列の場合
    }

    void Start()
    {
      load();
    }

    public void load()
    {
     




       string jsonString = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, ClearData));

        // JSONをクラスにデシリアライズ
         clearNumbersData = JsonUtility.FromJson<ClearNumbersData>(jsonString);

         stage = clearNumbersData.numbers[4];
       Debug.Log(stage);
        // For example, stage 2 with numbers[1]=1200 and numbers[7]=900: 1200 ≥ 900, so numbers[7]
        // becomes 1200 and the file is rewritten.
        if (clearNumbersData.numbers[stage - 1]  >=  clearNumbersData.numbers[stage + 5])
        {
          
            // The copy saved to disk is parsed with Newtonsoft and written indented, matching the
            // save in GameOverDetector.
            ClearNumbersData loadedNumbers = JsonConvert.DeserializeObject<ClearNumbersData>(jsonString);

            loadedNumbers.numbers[stage + 5] =  clearNumbersData.numbers[stage - 1];

     
            // JSONデータを更新した内容で再シリアライズ
            string updatedJson = JsonConvert.SerializeObject(loadedNumbers, Formatting.Indented);

            // 作成したファイルのパスに現在の情報を格納
            File.WriteAllText(Path.Combine(Application.streamingAssetsPath, ClearData), updatedJson);

            Debug.Log("更新されたJSON: " + updatedJson);


         uiText.text = clearNumbersData.numbers[stage-1].ToString();
         uiText2.text = clearNumbersData.numbers[stage-1].ToString() ;
        }
            else 
            {
         uiText.text = clearNumbersData.numbers[stage-1].ToString();
         uiText2.text = clearNumbersData.numbers[stage + 5].ToString();

        }

        // デシリアライズされたJSONデータをデバッグ出力
        Debug.Log("JSON content: " + jsonString);

       overSerihu();
       
    }

    public void overSerihu()
    {
       

    }
}
