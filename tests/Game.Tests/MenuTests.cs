using UnityEngine;
using Xunit;
using static Game.Tests.Game;

namespace Game.Tests
{
	public class MenuTests
	{
		[Fact]
		public void ChoosingMotuSavesItAndFadesIntoTheModeSelect ()
		{
			new Game ().Run ("tap motu");
			Assert.Equal (1, Pref ("PlayerSelected"));
			Assert.Equal ("motuselect", Get<Animator> ("characters").lastTrigger);

			new Game ().Run ("tap patlu", "click characters AfterPatluJump");
			Assert.Equal (2, Pref ("PlayerSelected"));
			Assert.False (Find ("exit").activeSelf);
			Assert.Equal ("SelectPlayerScene", Scene);
			new Game ().Host.Wait (0); // nothing pending from the tap
		}
	}
}
