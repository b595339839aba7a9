using UnityEngine;

public class ScoreScript : MonoBehaviour
{
    private TMPro.TextMeshProUGUI textMesh;

    public float printableScore;

    // Start is called before the first frame update
    void Start()
    {
        textMesh = GetComponent<TMPro.TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {

        // The score is read every frame. It stays zero until the disc has launched.
        printableScore = DiskLaunsh.Score;
        textMesh.text = "Score: " + printableScore.ToString();

    }
}
