/*
 * Builds a bare PopupMoHop with a hidden message, a label, a grid and an inactive button prefab,
 * then checks that SetData fills the grid with 24 boxes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PopupMoHopTest : EngineTest
{
	[Fact]
	public void SetDataBuildsTwentyFourBoxesAndReplacesThem()
	{
		PopupMoHop popup = null;
		Engine.Build(() =>
		{
			popup = new GameObject("PopupMoHop").AddComponent<PopupMoHop>();
			popup.message = Scenes.Child(popup.transform, "message", false);
			popup.txt_chuc_mung = Scenes.Label(popup.transform, "txt_chuc_mung");
			popup.gridView = Scenes.Child(popup.transform, "grid");
			popup.hopqua_prefab = new GameObject("box");
			popup.hopqua_prefab.AddComponent<Button>();
			popup.hopqua_prefab.AddComponent<HopQuaMyNhan>();
			popup.hopqua_prefab.SetActive(false);
		});

		// After two SetData calls the grid still holds 24 children, ids 0 to 23 in child order,
		// matching lstCoffer, so the second call replaces the first set.
		popup.SetData(3);
		popup.SetData(3);

		Assert.Equal(24, popup.gridView.transform.childCount);
		for (int i = 0; i < 24; i++)
		{
			Assert.Equal(i, popup.gridView.transform.GetChild(i).GetComponent<HopQuaMyNhan>().id);
			Assert.Same(popup.lstCoffer[i], popup.gridView.transform.GetChild(i).GetComponent<HopQuaMyNhan>());
		}
		Assert.Equal("Bạn còn 3 hộp quà!", popup.txt_chuc_mung.text);
	}
}
