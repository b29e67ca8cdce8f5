using UnityEngine;

public partial class TutoGui : MonoBehaviour
{
    /// <summary>
    /// Delay in seconds; a float, so 0.05f means fifty milliseconds.
    /// </summary>
    private float bDelayCN = 0.05f;
}
