using UnityEngine;

public class shio : MonoBehaviour
{
    private Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        animator = this.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void shioAnimeStart()
    {
        animator.SetBool("anime",true);
    }
    public void shioAnimeStop()
    {
        animator.SetBool("anime",false);
    }
}
