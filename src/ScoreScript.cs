using UnityEngine;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour
{
    public Text ScoreText;
    private int Score = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The text is rebuilt every frame, so it always shows the current Score.
        ScoreText.text = "食べた肉:" + Score.ToString() + "g";
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Only objects tagged "Meat" count, and each one adds 100 g.
        if(collision.gameObject.tag == "Meat")
        {
            // Destroy takes effect at the end of the frame, so the score line below still runs.
            Destroy(collision.gameObject);
            Score += 100;
        }
    }
}
