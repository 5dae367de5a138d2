/*
 * Loading screen that loads the Game scene asynchronously while a slider fills at one percent per
 * frame. The scene activates only once loading reaches 0.9 and the slider is full, so the bar
 * always completes first.
 */
using System.Collections;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class SceneLoading : MonoBehaviour
{
    public Slider slider;
    public TextMeshProUGUI text;

    private int nowProgress;
    // Start is called before the first frame update
    void Start()
    {
        LoadNextLevel();
    }

    public void LoadNextLevel()
    {
        StartCoroutine(LoadLevel());
    }
    
    IEnumerator LoadLevel()
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync("Game");
        // Unity holds progress at 0.9 until activation is allowed, which is why the check below
        // tests for 0.9.
        operation.allowSceneActivation = false;
        while (!operation.isDone)
        {
            if (operation.progress >= 0.9f && slider.value == 1)
            {
                operation.allowSceneActivation = true;
            }
            yield return null;
        }
    }

    private void Update()
    {
        if (slider.value < 1)
        {
            nowProgress++;
            slider.value = nowProgress / 100.0f;
            text.text = ScriptLocalization.idt_Loading + (slider.value * 100).ToString() + "%";
        }
    }
}
