using UnityEngine;

public class MyCustDataObj : MonoBehaviour
{

    /// <summary>
    /// Unity serializes these public fields and shows them for editing in the Inspector.
    /// </summary>
    public int number;
    public int number2;
    public int number3;
    public int number4;

    public string text;
    public string text2;

}
