/*
 * Shows the stored best score for this component's stage, read from data.json in StreamingAssets.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using Newtonsoft.Json;

public class Saikou : MonoBehaviour
{
    private string ClearData = "data.json";
      private ClearNumbersData clearNumbersData;
      public int stage;
      public Text uiText;

      [System.Serializable]
    public class ClearNumbersData
    {
        public int[] numbers; // JSON内でnumbersが配列の場合
    }

        void Start()
    {
          string jsonString = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, ClearData));

        // JSONをクラスにデシリアライズ
         clearNumbersData = JsonUtility.FromJson<ClearNumbersData>(jsonString);
         // Best scores live at slot stage+5, so stage 1 reads numbers[6]. The stage here is set in
         // the inspector, not taken from slot 4.
         uiText.text = "最高得点…"+ clearNumbersData.numbers[stage + 5].ToString();
          


        

           
          
    }

     
}
