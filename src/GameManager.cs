using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the level's progress. Each level sets prog_size and calls Percentage once per step.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public float prog_size;
    public GameObject blacksreen;
    public Image progressbar;
    public GameObject levelcomplete;
    private int steps;

    void Awake()
    {
        instance = this;
    }

    public void Percentage()
    {
        steps++;
        progressbar.fillAmount = steps / prog_size;
        // The level ends when the steps reach prog_size.
        if (steps >= prog_size)
            levelcomplete.SetActive(true);
    }
}
