/*
 * Tab that shows its targetPage and selectBackground. On click, it takes the selection from the
 * tab recorded in the shared TabPageGroup, hiding that tab's background and the group's current
 * page. Init sets initial visibility from isOn and records a tab that starts on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tab : Selectable
{
	public bool isOn;
	public GameObject targetPage;
	public TabPageGroup tabPageGroup;
	public GameObject selectBackground;

	protected override void Start()
	{
		Init();

		UIEventListener.Get(gameObject).onClick += () =>
		{
			// Clicking the tab that is already selected does nothing.
			if (this.Equals(tabPageGroup.currentSelectTab))
				return;
			isOn = true;
			if (targetPage)
				targetPage.SetActive(true);
			if (selectBackground)
				selectBackground.SetActive(true);
			if (tabPageGroup.currentSelectTab)
			{
				tabPageGroup.currentSelectTab.isOn = false;
				if (tabPageGroup.currentSelectTab.selectBackground)
					tabPageGroup.currentSelectTab.selectBackground.SetActive(false);
			}
			// The old page is hidden after the new one is shown, so a page shared by both tabs
			// ends up hidden.
			if (tabPageGroup.currentDisplayPage)
			{
				tabPageGroup.currentDisplayPage.SetActive(false);

			}
			// The next click on any tab in the group reads these to know what to switch off.
			tabPageGroup.currentSelectTab = this;
			tabPageGroup.currentDisplayPage = targetPage;
		};
	}

	void Init()
	{
		if (isOn)
		{
			if (targetPage)
				targetPage.SetActive(true);

			if (selectBackground)
				selectBackground.SetActive(true);

			// If several tabs start with isOn, the one whose Start runs last is recorded, while
			// all of them keep their pages shown.
			if (tabPageGroup)
			{
				tabPageGroup.currentSelectTab = this;
				tabPageGroup.currentDisplayPage = targetPage;
			}
		}
		else
		{
			if (targetPage)
				targetPage.SetActive(false);

			if (selectBackground)
				selectBackground.SetActive(false);
		}
	}
}
