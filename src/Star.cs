/*
 * Cycles a star's state through 0, 1, 2 and back to 0 on each press or 2D collision, mirrors it
 * into the animator's "star" integer and reports it to Master. Each press also adds score to a
 * static total shared by every Star and passes it to Score through kasan. A short coroutine then
 * squashes the object and restores its size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Star : MonoBehaviour
{
    public Master master;
    public Animator animator;

    private Vector3 originalScale;
    public float scaleFactor = 0.8f;
    private float duration = 0.09f;
    public int starNumber;
    public int myNumber;
    public Score scoreClass;
    public bool high;
    public int score;
    /// <summary>
    /// Static, so it accumulates presses across all Star instances and is never reset in this
    /// class.
    /// </summary>
    static int totalScore = 0;
    void Start()
    {
        // Captured once here, so ScaleEffect always returns the object to this scale.
        originalScale = this.transform.localScale;
        animator.SetInteger("star", starNumber);
        master.recordStar(myNumber,starNumber);
    }

    public void buttonStar()
    {
        totalScore += score;
        scoreClass.kasan(score);
        // Any value other than 0 or 1, including an out-of-range value set in the inspector, wraps
        // to 0.
        if(starNumber == 0)
        {
            this.starNumber++;
            animator.SetInteger("star", starNumber);
        }else if(starNumber == 1)
        {
            this.starNumber++;
            animator.SetInteger("star",starNumber);
        }else
        {
            this.starNumber = 0;
            animator.SetInteger("star",starNumber);
        }

        // high decides which Master check receives the new state.
        if(!high)
        {
            master.checkStars(myNumber,starNumber);
        }else
        {
            master.checkHighStars(myNumber,starNumber);
        }

        StartCoroutine(ScaleEffect());
        
    }

    public void buttonStar2()
    {
        totalScore += score;
        scoreClass.kasan(score);
        if(starNumber == 0)
        {
            this.starNumber++;
            animator.SetInteger("star", starNumber);
        }else if(starNumber == 1)
        {
            this.starNumber++;
            animator.SetInteger("star",starNumber);
        }else
        {
            this.starNumber = 0;
            animator.SetInteger("star",starNumber);
        }
        // Unlike buttonStar, this only records the new state and runs no check.
        master.recordStar(myNumber,starNumber);
        StartCoroutine(ScaleEffect());
    }
    

    void OnCollisionEnter2D(Collision2D collision)
    {
        buttonStar();
        StartCoroutine(ScaleEffect());
    }
    private IEnumerator ScaleEffect()
    {
        // With scaleFactor 0.8 and a scale of 1, the object shrinks to 0.8 over 0.09 s, holds for
        // 0.1 s, then grows back to 1.
        Vector3 targetScale = originalScale * scaleFactor;
        float elapsedTime = 0f;

        while (elapsedTime < duration)
        {
            transform.localScale = Vector3.Lerp(originalScale, targetScale, elapsedTime / duration);
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Snaps to the exact target, because the loop exits before the lerp fraction reaches 1.
        transform.localScale = targetScale;

        yield return new WaitForSeconds(0.1f);

        elapsedTime = 0f;
        while (elapsedTime < duration)
        {
            transform.localScale = Vector3.Lerp(targetScale, originalScale, elapsedTime / duration);
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        transform.localScale = originalScale;

    }
    
}
