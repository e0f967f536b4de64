using UnityEngine;

//! DHCheckBox
public class DHCheckBox : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Check-box event hook; it does nothing.
    /// </summary>
    public void OnEventCheck()
    {
    }
}
