/*
 * Handles a lost ball: each collision with a Ball costs a life, destroys the ball and every active
 * paddle, and spawns prefabToSpawn on the canvas. On the last life it first writes the stage score
 * to data.json in StreamingAssets, sets the shared game-over flag and loads the GameOver scene,
 * where Result reads the same file. For example, zanki 3 shows 残り2 after the first miss.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using System.IO;
using System;


public class GameOverDetector_script : MonoBehaviour
{
    public GameObject prefabToSpawn; // プレハブ
    public Transform targetObject; // 座標を指定するオブジェクト
    public Paddle_script paddle;
    public GameObject gameOverPanel;
    public Canvas targetCanvas; // 親として設定するキャンバス
    
    public Text uiText;
    public int stage;
     private string ClearData = "data.json";

    public Score ecstacy;

    public int zanki = 3;

    [System.Serializable]
    public class ClearNumbersData
    {
        public int[] numbers;
    }

    void Start()
    {
        uiText.text = "残り" + zanki.ToString();
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Ball")
        {
            
            // SceneManager.LoadScene takes effect on a later frame, so the rest of this handler
            // still runs after it.
            if(zanki == 1) 
            {
              save();
              GameManager_script.gameOver = true;
               SceneManager.LoadScene("GameOver");
            }
            
            
            zanki --;
            uiText.text = "残り" + zanki.ToString();
            Destroy(coll.gameObject);
            foreach (Paddle_script n in FindObjectsOfType<Paddle_script>()) {
                n.des();
            }
            GameObject instance = Instantiate(prefabToSpawn, targetObject.position, Quaternion.identity, targetCanvas.transform);

            // 親に配置した後、localPositionを調整
            instance.transform.localPosition = new Vector3(instance.transform.localPosition.x, instance.transform.localPosition.y, -1); // 必要に応じて調整
            
        }
    }

   public void save()
    {
       
        int score = ecstacy.getPoint();
          string json = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, ClearData));
          ClearNumbersData loadedNumbers = JsonConvert.DeserializeObject<ClearNumbersData>(json);
          // The file layout is shared with Result: slot stage-1 holds the latest score and slot 4
          // the last played stage. For example, stage 3 with 2400 points writes numbers[2]=2400
          // and numbers[4]=3.
          loadedNumbers.numbers[stage - 1] = score ;
           loadedNumbers.numbers[4] = stage ;
     
            // JSONデータを更新した内容で再シリアライズ
            string updatedJson = JsonConvert.SerializeObject(loadedNumbers, Formatting.Indented);

            // 作成したファイルのパスに現在の情報を格納
            File.WriteAllText(Path.Combine(Application.streamingAssetsPath, ClearData), updatedJson);

            Debug.Log("更新されたJSON: " + updatedJson);

    }
}
