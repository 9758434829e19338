/*
 * Loads the GamePlay scene asynchronously on Start; the coroutine only waits a frame at a time
 * until loading completes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour
{

    void Start()
    {
        StartCoroutine(LoadYourAsyncScene());
    }

    void Update()
    {

    }

    IEnumerator LoadYourAsyncScene()
    {
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("GamePlay");

        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }
}
