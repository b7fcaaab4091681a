/*
 * Checks that the level and next progression derived from total life meters change exactly at each
 * threshold, on the fresh program state that Scene's constructor sets up for every case.
 */
using Xunit;

public class ProgressionTests : Scene
{
	/// <summary>
	/// Rows sit just below and at a threshold: 199 meters gives level 0 and 200 gives level 1,
	/// while 2400 and 3599 both stay at level 5.
	/// </summary>
	[Theory]
	[InlineData(199, 0, ProgController.progression.UNO)]
	[InlineData(200, 1, ProgController.progression.DOS)]
	[InlineData(2399, 4, ProgController.progression.CINCO)]
	[InlineData(2400, 5, ProgController.progression.SEIS)]
	[InlineData(3599, 5, ProgController.progression.SEIS)]
	[InlineData(3600, 6, ProgController.progression.SIETE)]
	[InlineData(11999, 8, ProgController.progression.NUEVE)]
	[InlineData(12000, 9, ProgController.progression.CERO)]
	public void LevelOnBothSidesOfTheThresholds(int meters, int level, ProgController.progression next)
	{
		globales.totalLifeMeters = meters;
		ProgController.CheckProgresionAndLevel();
		Assert.Equal(level, globales.level);
		Assert.Equal(next, ProgController.nextProgression);
	}
}
