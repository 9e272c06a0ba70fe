using UnityEngine;
using static UnityEngine.GraphicsBuffer;

/// <summary>
/// Has no behaviour; both methods are empty.
/// </summary>
public class Schiessen : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {

    }

    void PlayerAbschiessen()
    {

    }


}
