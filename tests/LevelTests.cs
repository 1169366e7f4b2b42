using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
	[Fact]
	public void Level1ShowsTheIntroThenGivesControl ()
	{
		Level1Starting level = Obj ("Level1").AddComponent<Level1Starting> ();
		level.canVas = Obj ();
		level.buttons = Obj ();
		level.MainCam = Obj ();
		level.dummyCAm = Obj ();
		level.objectiveCanvas = Obj ();
		level.boost = Obj ();
		level.sound = Obj ();
		Play (2.9f);
		Assert.True (level.dummyCAm.activeSelf);
		Assert.All (new [] { level.canVas, level.buttons, level.MainCam, level.objectiveCanvas, level.boost, level.sound }, o => Assert.False (o.activeSelf));
		Play (0.2f);
		Assert.False (level.dummyCAm.activeSelf);
		Assert.True (level.MainCam.activeSelf && level.objectiveCanvas.activeSelf && level.sound.activeSelf);
		level.ok ();
		Assert.False (level.objectiveCanvas.activeSelf);
		Assert.True (level.canVas.activeSelf && level.MainCam.activeSelf && level.buttons.activeSelf && level.boost.activeSelf);
	}
}
