/*
 * Moves the paddle horizontally to follow the mouse, and lets GameOverDetector remove it through
 * des when a ball is lost.
 */
using UnityEngine;

[System.Serializable]
public class Boundary
{
    public float xMin;
    public float xMax;
}

public class Paddle_script : MonoBehaviour
{
    public Boundary boundary;
    public float paddleSpeed;
    private Rigidbody2D rb2D;

      void Start()
    {
        rb2D = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
      

        // マウスのスクリーン座標（x, y）を取得
        float mouseX = Input.mousePosition.x;

        // マウスのスクリーン座標をワールド座標に変換
        float targetX = Camera.main.ScreenToWorldPoint(new Vector3(mouseX, 0, 0)).x;

        // パドルのx座標をマウスに合わせて移動（x軸だけ変える）
        transform.position = new Vector3(targetX, transform.position.y, transform.position.z);
    }

     public void des()
    {
        if (gameObject != null)
        {
            Destroy(gameObject);
        }
    }
}
