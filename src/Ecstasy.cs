/*
 * Drives a 0–100 gauge shown as a fill image and a number, and moves an animator and dialogue
 * through stages as the gauge rises. Other components push points in through ePluss. At 50 and 75
 * the stage advances. At 100, after() starts a climax that shakes the heart, runs shio, and after
 * 1.9 s calls ecstasyStop, which ramps the gauge down to 25. afterBool blocks stage changes from
 * the start of the climax until that ramp ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ecstasy : MonoBehaviour
{
   // ハートの数値管理
    public float maxHP = 100;  // 最大値
    public Text uiText;         // 数値を表示するテキスト
    public Image heartFillImage;  // ゲージ表示用のImage
    public int math;
    private bool afterBool = false;

    public Heart heart;

    public shio shio;
    public int dankai;

    public Animator animator;

    public Serihu serihu;

    private bool bool50 = true;


    void Start()
    {
        UpdateHeartFill();
         uiText.text = math.ToString(); // 数値を表示
    }

    public void SetHP()
    {
        UpdateHeartFill();
    }

    // ゲージを更新するメソッド
    void UpdateHeartFill()
    {
        // ハートの数値を0-1の範囲でfillAmountに設定
        heartFillImage.fillAmount = math / 100f;

        // 数値をテキストに表示
        uiText.text = math.ToString();
    }

    // 外部から呼べるようにpublicメソッドを作成

      public void ePluss(int num)
    {   
        math += num;
        heartFillImage.fillAmount = math / 100f;
        UpdateHeartFill();
        // Checks run from the highest threshold down. For example, with dankai 0 a jump from 49 to
        // 76 fails the 75 branch, which needs dankai 1, and only enters stage 1.
        if(math >= 100 && afterBool == false)
        {
             animator.SetInteger("anime", 2);
           after();
           // Resetting to 0 lets the gauge, after it ramps down to 25, pass 50 again and re-enter
           // stage 1.
           dankai = 0;
           Debug.Log(dankai);

           serihu.serihuStart();
        }
         else if(math >= 75 && dankai == 1 && afterBool == false)
        {
           animator.SetInteger("anime", 2);
           dankai = 2;
           Debug.Log(dankai);
           serihu.serihuStart();
        }
         else if(math >= 50 && dankai == 0 && afterBool == false)
        {
          animator.SetInteger("anime", 1);
           dankai = 1;
           Debug.Log(dankai);

           // bool50 limits the stage-1 dialogue line to the first time 50 is reached.
           if(bool50)
           {
            serihu.serihuStart();
            bool50 = false;
           }
           
        }
    }

    public void after()
    {
         
          afterBool = true;
          // ecstasyStop is invoked by its name as a string, so renaming the method breaks this
          // timer.
          Invoke("ecstasyStop",1.9f);
          heart.StartShaking3rd();
          shio.shioAnimeStart();

    }

    public void ecstasyStop()
    {
       serihu.serihuStart();
      
       shio.shioAnimeStop() ;
       animator.SetInteger("anime", 1);
       StartCoroutine(DecreaseMathOverTime(0.7f));
    }

    private IEnumerator DecreaseMathOverTime(float duration)
    {
        int startMath = math; // 現在のmathの値
        int targetMath = 25;  // 減少後の目標値
        float elapsed = 0f;

        // 時間が経過するまで減少処理
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;

            // mathを徐々に減少させる
            math = Mathf.RoundToInt(Mathf.Lerp(startMath, targetMath, elapsed / duration));

            // UIを更新
            UpdateHeartFill();

            yield return null; // 次のフレームまで待機
        }

        // 最後にUIを更新
        UpdateHeartFill();
        afterBool = false;
    }

            public int mathPas()
    {
        return  math;
    }



}
