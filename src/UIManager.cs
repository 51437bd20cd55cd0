using UnityEngine;

/// <summary>
/// Opens the menu pages; prevPage is the page to come back to.
/// </summary>
public class UIManager : MonoBehaviour
{
	public static UIManager Instance;

	public GameObject shopPage, loadingPage, settingsPage, levelSelectionPage;
	public GameObject prevPage;

	void Awake()
	{
		Instance = this;
	}

	public void ShowShop()
	{
		shopPage.SetActive(true);
	}

	public void ShowLoading()
	{
		loadingPage.SetActive(true);
	}

	public void ShowSettings()
	{
		settingsPage.SetActive(true);
	}

	public void ShowLevelSelection()
	{
		levelSelectionPage.SetActive(true);
	}

	public void SavePrevPage(GameObject page)
	{
		prevPage = page;
	}
}
