using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
	public static int Level = 1;
	public static int Index;
	public static int PrevScene;
	public static Image image;
	public static Sprite copyrightImage;
	public static string copyrightText;
	public static string adInfoText;

	public void GetScene (int scene)
	{
		SceneManager.LoadScene (scene);
	}

	public void GetIndex (int index)
	{
		Index = index;
	}

	public void GetLevel (int level)
	{
		Level = level;
	}

	public void GetImage(Image Image)
	{
		image = Image;
	}

	public void SetPrevScene ()
	{
		PrevScene = SceneManager.GetActiveScene ().buildIndex;
	}

	public void setCopyrightImage(Image image)
	{
		copyrightImage = image.sprite;
	}

	public void setCopyrightText()
	{
		// Uses the same flat index as ChangeSlot, Index + (Level-1)*packLevelCount.
		copyrightText = MarvelLetters.copyRights [Index + (Level - 1) * MarvelLetters.packLevelCount];
	}
}
