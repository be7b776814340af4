using UnityEngine;
using Xunit;

public class HairTests : GameTest
{
	[Fact]
	public void CutShortensTheStrandsUnderTheFinger()
	{
		ButtonHairItemv2 cutOne = null;
		ButtonHairItem cutAll = null;
		Play(() =>
		{
			Salon(0, 0.1f);
			cutOne = Button<ButtonHairItemv2>(5, -3);
			cutOne.myGameType = HairMakerManager.GAMETYPE.Cut;
			cutAll = Button<ButtonHairItem>(-5, -3);
			cutAll.myGameType = HairMakerManager.GAMETYPE.CutTD;
		});
		Host.Tap(new Vector3(5, -3, 0));
		Host.Tap(new Vector3(0.05f, 1.5f, 0));
		Assert.Equal(new[] { 0.5f, 1f }, Lengths());
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("bit").Length);
		Host.Run(1.1f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("bit"));

		Host.Tap(new Vector3(-5, -3, 0));
		Host.Tap(new Vector3(0.05f, 0.9f, 0));
		Assert.Equal(new[] { 0.3f, 0.3f }, Lengths());
		Host.Tap(new Vector3(0.05f, 0.05f, 0));
		Assert.Equal(new[] { 0.1f, 0.1f }, Lengths());
	}
}
