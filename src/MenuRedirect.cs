using UnityEngine;

/// <summary>
/// Escape returns to the Start scene from wherever this runs.
/// </summary>
public class MenuRedirect : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneController.StaticStart();
        }
    }
}
