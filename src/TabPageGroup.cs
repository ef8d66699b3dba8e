/*
 * Shared state for a set of tabs: the selected Tab and the page it shows, hidden from the
 * Inspector and written at runtime by Tab.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class TabPageGroup : MonoBehaviour
{
	[HideInInspector] public GameObject currentDisplayPage;
	[HideInInspector] public Tab currentSelectTab;

}
