/*
 * Side target driven by Master. opStart makes its collider solid, SetBoolTrue runs on each hit or
 * star match, and SetBoolTrue2 toggles a looping mode that Update turns into a repeating
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Side target that turns solid after opStart. Each hit plays a sound, adds 3 to the gauge, scores
/// and raises the animator bool for 0.7 s, or leaves it raised while the loop runs.
/// </summary>
public class anime : MonoBehaviour
{
    // ターゲットのBool名
    public string boolName = "anime";
    private Collider2D collider2D2;
    public Animator animator;
    public int score;

    public Score scoreClass;

    public Ecstasy ecstasy;

     public AudioSource audioSource;

     public bool meidAnime;
     private Coroutine loopCoroutine;
    void Start()
    {
         collider2D2 = GetComponent<Collider2D>();
        // Starting as a trigger means balls pass through until opStart.
        collider2D2.isTrigger = true; // IsTriggerにする

         // This replaces any AudioSource assigned in the inspector with the one on this object.
         audioSource = GetComponent<AudioSource>(); // AudioSourceコンポーネントを取得
    }

    void Update()
    {
        if (meidAnime)
        {
            // LoopSoundAndGaugeコルーチンが未実行の場合のみ実行
            if (loopCoroutine == null)
            {
                loopCoroutine = StartCoroutine(LoopSoundAndGauge());
            }
        }
        else
        {
            // meidAnimeがfalseの場合は実行中のコルーチンを停止
            if (loopCoroutine != null)
            {
                StopCoroutine(loopCoroutine);
                loopCoroutine = null;
            }
        }
    }

    // 0.4秒ごとに音を鳴らしゲージを加算する処理
    IEnumerator LoopSoundAndGauge()
    {
        while (true)
        {
            audioSource.Play();
             // Each pass adds 2, so the loop alone raises the gauge by about 5 points per second,
             // for example from 0 to 50 in roughly 10 s.
             ecstasy.ePluss(2);
            yield return new WaitForSeconds(0.4f);
        }
    }

    public void SetBoolTrue()
    {
        audioSource.Play();
        ecstasy.ePluss(3);
       
            // boolをtrueに設定
            scoreClass.kasan(score);
            animator.SetBool(boolName, true);
            
                // 0.7秒後にBoolを戻すコルーチン
                StartCoroutine(ResetBoolAfterDelay(0.7f));
            
        
    }

    public void SetBoolTrue2()
    {
            // 対象Bool名の現在の状態を取得
            bool currentValue = animator.GetBool(boolName);

            // 現在の状態を反転させて設定
            animator.SetBool(boolName, !currentValue); // trueならfalse、falseならtrue

            // `meidAnime`の値を反転させる
            meidAnime = !meidAnime;

            Debug.Log("meidAnime is now: " + meidAnime);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // This ties hits to opStart, since only then is the collider solid.
        if (collider2D2.isTrigger == false)
        {
            SetBoolTrue();
        }
    }

        

   

    

    // 指定時間後にBoolを戻すコルーチン
    IEnumerator ResetBoolAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        animator.SetBool(boolName, meidAnime);
    }

        /// <summary>
        /// Master calls this once no Brick objects remain.
        /// </summary>
        public void opStart()
    {
         collider2D2.isTrigger = false;
    }

}
