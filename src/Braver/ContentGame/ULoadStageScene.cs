/*
 * Loads the current stage scene additively and remembers its name, so Unload removes that same
 * scene. Load must run before Unload.
 */
using System.Collections;
using Wellano;
using UnityEngine;
using UnityEngine.SceneManagement;


namespace Braver.ContentGame
{
  public class ULoadStageScene : UnitUseCase<ContentGame>
  {
    string currentStageSceneName;
  

    public IEnumerator Load()
    {
      currentStageSceneName = Core.GetAO<TextMill>().CreateCurrentStageSceneName();

      // Yielding the async operation lets the caller wait until the scene has finished loading.
      yield return SceneManager.LoadSceneAsync(currentStageSceneName, LoadSceneMode.Additive);
    }

    public void Unload()
    {
      SceneManager.UnloadSceneAsync(currentStageSceneName);
      currentStageSceneName = string.Empty;
    }
  }
}
