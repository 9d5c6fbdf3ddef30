/*
 * Moving bumper that sweeps back and forth along x between minX and maxX and briefly squashes when
 * hit.
 */
using UnityEngine;
using System.Collections;

public class Stopper : MonoBehaviour
{
    public float minX = -5f; // 左端の位置
    public float maxX = 5f;  // 右端の位置
    public float speed = 2f; // 移動速度

    private int direction = 1; // 1 = 右方向, -1 = 左方向
    public float scaleFactor = 0.8f; // スケールの縮小割合
    private float duration = 0.09f;    // アニメーションの総時間

    private Vector3 originalScale;

    void Start()
    {
        originalScale = transform.localScale;
    }

    void Update()
    {
        // 左右に移動
        transform.position += Vector3.right * direction * speed * Time.deltaTime;

        // 左右の範囲を超えたら方向を反転
        if (transform.position.x >= maxX)
        {
            direction = -1;
        }
        else if (transform.position.x <= minX)
        {
            direction = 1;
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        StartCoroutine(ScaleEffect());
    }

    private IEnumerator ScaleEffect()
    {
        // The squash shrinks to scaleFactor over duration (0.09 s), holds for 0.1 s, and regrows
        // over 0.09 s, about 0.28 s per hit.
        Vector3 targetScale = originalScale * scaleFactor;
        float elapsedTime = 0f;

        // 一定のスケール時間まで縮小
        while (elapsedTime < duration)
        {
            transform.localScale = Vector3.Lerp(originalScale, targetScale, elapsedTime / duration);
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // 縮小を維持
        transform.localScale = targetScale;
        yield return new WaitForSeconds(0.1f); // 短い時間待機

        // 元のスケールに戻す
        elapsedTime = 0f;
        while (elapsedTime < duration)
        {
            transform.localScale = Vector3.Lerp(targetScale, originalScale, elapsedTime / duration);
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        transform.localScale = originalScale; // 最終的に元のスケールに戻す
    }
}
