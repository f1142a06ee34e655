// Stand-in for the Triton ocean renderer (TritonUnity): drawing only prints that the ocean was drawn.
using UnityEngine;

public class TritonUnity : MonoBehaviour
{
    public void Draw()
    {
        print("Ocean drawn");
    }
}
