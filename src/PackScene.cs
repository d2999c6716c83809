/*
 * Sets each pack button's picture from MarvelLetters.images at index i + (Level - 1) * 12 for the
 * current LoadScene.Level. It also shows that button's solved marker when the saved LevelSolved
 * flag at the same index is true.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class PackScene : MonoBehaviour
{
    public Button[] buttons;

    public Image[] solved;

    void Awake()
    {
        for(int i=0;i<buttons.Length;i++)
        {
			string path = "Images/Pack" + LoadScene.Level + "/" + MarvelLetters.images[i + (LoadScene.Level - 1) * MarvelLetters.packLevelCount];
			buttons[i].image.transform.Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>(path);
            if(PlayerPrefsX.GetBoolArray("LevelSolved")[i + (LoadScene.Level - 1) * MarvelLetters.packLevelCount])
            {
                solved[i].gameObject.SetActive(true);
            }

        }
    }
}
