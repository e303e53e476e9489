using UnityEngine;

public class PlayerMov2 : MonoBehaviour
{
    public float PlayerSpeed;
    private Rigidbody2D rb2d;


    // Start is called before the first frame update
    void Start()
    {
        rb2d = this.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // For keys the raw axis is -1, 0 or 1 with no smoothing, so the paddle stops instantly.
        float moveDir = Input.GetAxisRaw("P2_vertical");
        Vector2 move = new Vector2(0, moveDir);
        rb2d.velocity = move * PlayerSpeed;

    }
}
