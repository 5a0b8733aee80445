/*
 * Scene navigation for menus and triggers. Instance methods serve UI button events, and the static
 * versions let gameplay code such as the level trigger load scenes without an instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
    public void Credits()
  {
    SceneManager.LoadScene("Credits");
  }

  public void Quit()
  {
    Application.Quit();
    //To CLose Game
  }

  	public void Instructions()
    {
    SceneManager.LoadScene("Instructions");
    }

    public void LvlUp()
  {
    // Levels advance by build index, so the build settings order defines the level sequence.
    SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
  }

  public static void StaticLvlUp()
  {
    SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
  }

  public void StartGame()
  {
    SceneManager.LoadScene("Start");
  }

  public static void StaticStart()
  {
    SceneManager.LoadScene("Start");
  }

   public static void Restart()
  {
    // Reloading the active scene's build index restarts the current level from its saved state.
    SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
  }

  public static bool IsRestarting()
  {
    return Application.isLoadingLevel;
  }

}
