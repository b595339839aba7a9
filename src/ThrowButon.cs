using UnityEngine;

/// <summary>
/// This class has no behaviour of its own.
/// </summary>
public class ThrowButon : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
}
