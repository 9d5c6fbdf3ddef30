/*
 * Scoring block: any 2D collision adds this block's score to the shared Score and then destroys
 * the block.
 */
using UnityEngine;

public class Block : MonoBehaviour
{
    public Score scoreClass;
    public int score;
    void Start()
    {
       
    }

    void Update()
    {

    }
    
    void OnCollisionEnter2D(Collision2D collision)
    {
        
       scoreClass.kasan(score);
       Destroy(gameObject);
    }
}
