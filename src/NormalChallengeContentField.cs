using UnityEngine;

/// <summary>
/// Calendar cell for normal challenges; it holds no state or behaviour.
/// </summary>
public class NormalChallengeContentField : MonoBehaviour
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
