/*
 * Stage-select button that unlocks only when a stored best score reaches a threshold, then loads
 * its scene by name on jump.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using Newtonsoft.Json;


public class Select : MonoBehaviour
{
     private string ClearData = "data.json";
      private ClearNumbersData clearNumbersData;
      public Button targetButton; // ボタンの参照
      public int stage;
        public string stageName;
        public int over;

     [System.Serializable]
    public class ClearNumbersData
    {
        public int[] numbers; // JSON内でnumbersが配列の場合
    }
        void Start()
    {

      // Disabled first, so it stays locked unless the check below passes.
      targetButton.interactable = false;
        
        string jsonString = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, ClearData));

        // JSONをクラスにデシリアライズ
         clearNumbersData = JsonUtility.FromJson<ClearNumbersData>(jsonString);

                            // Reads the best-score slot stage+5. For example, with stage 2 and
                            // over 1000, the button is enabled once numbers[7] is 1000 or more.
                            if(clearNumbersData.numbers[stage + 5] >= over)
                           {
                             targetButton.interactable = true;
                           }
                    

                           
    }
     public void jump()
     {
        SceneManager.LoadScene(stageName);
     }

}
