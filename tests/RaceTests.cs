/*
 * Tests race placing, lap counting, a ship flying track 0, and the cap on steering force. Crafts
 * are moved by setting their transforms either side of a forward-facing finish line at the origin.
 * TrackMechanics.Update is called once per frame, so each lap counter sees the step across the
 * line.
 */
using UnityEngine;
using Assets.Scripts;
using Assets.Scripts.TrackData;
using Control3D;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// Moves the crafts from behind the finish line at the origin to in front of it, one frame each.
	/// </summary>
	private static string CrossFinish(TrackMechanics race, params Component[] crafts)
	{
		foreach (Component craft in crafts)
		{
			craft.transform.position = Vector3.back;
		}
		// The first Update records the crafts behind the line, so the second Update sees them
		// cross it.
		race.Update();
		foreach (Component craft in crafts)
		{
			craft.transform.position = Vector3.forward;
		}
		return race.Update();
	}

	[Theory]
	[InlineData(0, "1st")]
	[InlineData(2, "3rd")]
	public void ThePlayersPlaceCountsTheShipsThatFinishedBefore(int shipsAhead, string place)
	{
		TrackMechanics race = new TrackMechanics();
		race.player = new GameObject("Player").AddComponent<FlyPlayerScript>();
		race.player.transform.position = Vector3.back;
		// Setting lapCount to 0 makes the player need five crossings, one more than the ships, so
		// every ship moved in the first loop finishes before the player does.
		race.playerLapCounter = new LapCounter(Vector3.zero, Vector3.forward, Vector3.back, 5);
		race.playerLapCounter.lapCount = 0;
		for (int ship = 0; ship < 3; ship++)
		{
			race.ships.Add(new GameObject("Ship").AddComponent<Ship>());
			// Ships start in front of the line, so moving them behind it in CrossFinish is not a
			// forward crossing.
			race.ships[ship].transform.position = Vector3.forward;
			race.shipLapCounters.Add(new LapCounter(Vector3.zero, Vector3.forward, Vector3.forward, 5));
		}

		for (int lap = 0; lap < 4; lap++)
		{
			Assert.Null(CrossFinish(race, race.ships.GetRange(0, shipsAhead).ToArray()));
		}
		for (int lap = 0; lap < 4; lap++)
		{
			Assert.Null(CrossFinish(race, race.player));
		}
		// On the fifth crossing the place is one plus the ships already finished: with shipsAhead
		// 2 it is 3rd.
		Assert.Equal(place, CrossFinish(race, race.player));
		Assert.Equal(place, TrackMechanics.positionString);
	}

	[Fact]
	public void ALapCountsOnlyForwardAcrossTheFinishNearItsCentre()
	{
		LapCounter counter = new LapCounter(Vector3.zero, Vector3.forward, Vector3.back, 5);
		counter.Update(new Vector3(6, 0, -1));
		counter.Update(new Vector3(6, 0, 1));
		counter.Update(Vector3.back);
		// No lap was counted, since the first pass was outside radius 5 and the second went
		// backward, so 1 is the starting count.
		Assert.Equal(1, counter.lapCount);
		for (int lap = 2; lap <= 4; lap++)
		{
			counter.Update(Vector3.back);
			Assert.False(counter.Update(Vector3.forward));
			Assert.Equal(lap, counter.lapCount);
		}
		counter.Update(Vector3.back);
		Assert.True(counter.Update(Vector3.forward));
	}

	[Fact]
	public void AShipFliesRoundTrackZeroAndCrossesTheFinishAgain()
	{
		JobTests.StartRace(1);
		Transform ship = GameObject.Find("Ship1 (1)").transform;
		LapCounter counter = new LapCounter(LoadLevelBridge.track.interpolatedCenters[0].position,
		                                    LoadLevelBridge.track.interpolatedCenters[0].tangent,
		                                    ship.position, LoadLevelBridge.track.ringRadius);
		JobTests.RunFor(40, () =>
		{
			counter.Update(ship.position);
			// A count of 2 means one forward crossing of the first centre after the start.
			return counter.lapCount == 2;
		});
		Assert.Equal(2, counter.lapCount);
	}

	[Fact]
	public void TheSteeringForceIsNeverLongerThanMaxForce()
	{
		Track track = new TrackSelector().BuildTrack(0);
		PathGuidance guidance = new PathGuidance();
		guidance.pathPositions = track.InterpolatedPositions();
		guidance.pathTangents = track.InterpolatedTangents();
		guidance.MaxForce = 100;
		guidance.AccelerationSlope = 100;
		Vector3 force = guidance.Update(new Vector3(500, 0, 0), new Vector3(0, -1000, 0), 20, 0.02f);
		// The magnitude equals MaxForce, so for these large inputs the cap is reached but not
		// passed.
		Assert.Equal(100, force.magnitude, 0.01f);
	}
}
