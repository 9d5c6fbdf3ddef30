/*
 * Heart target that squashes and jitters when hit, feeding points to Score, and sometimes to the
 * Ecstasy gauge, while it shakes. Its collider is a trigger until heartStart makes it solid, so
 * collisions only begin then. A hit starts one shake cycle if none is running, and StartShaking2
 * asks for three cycles under the same guard. StartShaking3rd always restarts with three cycles
 * and cancels any run in progress.
 */
using UnityEngine;

public class Heart : MonoBehaviour
{
    public Score scoreClass;
    private Collider2D collider2D2;
    public int score = 1;

    /// <summary>
    /// These are captured in Start. Every shake and squash is set relative to them, so any runtime
    /// change to the position or scale is overwritten by the next shake.
    /// </summary>
    private Vector3 originalPosition;    // 元の位置
    private Vector3 originalScale;       // 元のスケール
    public float shakeDuration = 0.5f;    // 揺れの時間
    public float shakeIntensity = 0.1f; // 揺れの強度

    public int repeatCount = 3;
    public float shrinkRate = 0.8f;      // 縮小率 (1.0 = 変化なし, 0.5 = 半分にする)
    public float growSpeed = 10f;

    private bool isShaking = false;
    private Coroutine currentShakeCoroutine = null; // 現在実行中のコルーチンを格納
    private int scoreFrame;
    public Ecstasy ecstasy;
    void Start()
    {
        collider2D2 = GetComponent<Collider2D>();
        collider2D2.isTrigger = true; // IsTriggerにする
        

           // 初期位置とスケールを記録
        originalPosition = transform.localPosition;
        originalScale = transform.localScale;
    }

    void Update()
    {
        
    }

    public void heartStart()
    {
      Debug.Log("当たり判定開始");
     collider2D2.isTrigger = false;
    }

     // Ballとの衝突を検出するメソッド
    void OnCollisionEnter2D(Collision2D collision)
    {
        StartShaking();
    }

    public void StartShaking()
    {
        // 揺れを開始 (コルーチンを実行)
        if(!isShaking)
        {
        StartNewShakeCoroutine(1);
        }
    }

     public void StartShaking2()
    {
        // 揺れを開始 (コルーチンを実行)
        if(!isShaking)
        {
        StartNewShakeCoroutine(3);
        }
    }

    public void StartShaking3rd()
    {
        StartNewShakeCoroutine(3);
    }

    /// <summary>
    /// A stopped run leaves isShaking true and the transform mid-shake. The new run sets the flag
    /// again and restarts from the stored original position and scale.
    /// </summary>
    private void StartNewShakeCoroutine(int num)
    {
        if (currentShakeCoroutine != null)
        {
            StopCoroutine(currentShakeCoroutine);
        }
        currentShakeCoroutine = StartCoroutine(ShakeAndPause(num));
    }



    System.Collections.IEnumerator ShakeAndPause(int num)
    {
        isShaking = true;
        // Each cycle is a shrink lasting shakeDuration, then a regrow lasting shakeDuration-0.2.
        // With the defaults, three cycles take about 3 × (0.5 + 0.3) = 2.4 s.
        for (int i = 0; i < num; i++)
        {
            // Shrink phase: Shrink the object uniformly
            float elapsed = 0f;
            while (elapsed < shakeDuration)
            {
                // 揺れの処理
                float shake_x = Random.Range(-shakeIntensity, shakeIntensity);
                float shake_y = Random.Range(-shakeIntensity, shakeIntensity);
                transform.localPosition = originalPosition + new Vector3(shake_x, shake_y, 0);

                // 縮小の処理
                transform.localScale = Vector3.Lerp(originalScale, originalScale * shrinkRate, elapsed / shakeDuration);

                elapsed += Time.deltaTime;
                yield return null; // 次のフレームまで待機

                // scoreFrame cycles 0, 1, 2 across frames, so a point is scored every third shaking
                // frame. Random.Range(0,3) returns 0, 1 or 2, so one in three of those adds 1 to the
                // gauge.
                if(scoreFrame == 0)
                {
                   scoreClass.kasan(score);
                   scoreFrame ++;
                   
                   if(Random.Range(0,3) == 0) //3分１の確率
                   {
                     ecstasy.ePluss(1);
                   }
                }

                else if(scoreFrame == 2)
                {
                    scoreFrame = 0;
                }
                else
                {
                    scoreFrame ++;
                }
            }

            // 縮小終了後、元の位置に戻す
            transform.localPosition = originalPosition;

            // Return to original size phase: Smoothly grow back to original size
            float growElapsed = 0f;
            // If shakeDuration is 0.2 or less, this phase is skipped and the scale snaps back just
            // below.
            while (growElapsed < shakeDuration - 0.2f) // Adjust duration for growing back
            {
                // Each frame lerps from the already-changed scale, so the approach is not linear.
                // The assignment after the loop guarantees the exact original size.
                transform.localScale = Vector3.Lerp(transform.localScale, originalScale, growElapsed / (shakeDuration - 0.2f));
                growElapsed += Time.deltaTime;
                yield return null; // 次のフレームまで待機
            }

            // 最終的に元の大きさに戻す
            transform.localScale = originalScale;

            
        }

         // The flag is cleared only when a run finishes, and the guards in StartShaking and
         // StartShaking2 rely on it.
         isShaking = false;
          currentShakeCoroutine = null; // コルーチン終了後にリセット
    }
    
}
