/*
 * Runs the race scene for track 1, which BuildTrack stores in the static track before the scene
 * loads. Start sets up a lap counter for the player and for each of three ships found by name,
 * then shares the track mesh with this object's renderer and collider. Each frame Update steps
 * TrackMechanics. Once that returns a result, Update shows the finishing place, fades out the
 * audio and loads scene 0.
 */
using UnityEngine;
using Control3D;
using UnityEngine.UI;
using Assets.Scripts;
using Assets.Scripts.TrackData;
using Assets.Scripts.Geometry;

public class TrackBridge2 : MonoBehaviour {

    TrackMechanics trackMechanics = new TrackMechanics();
    public static Track track;
    private bool finishedBool;

    private static TrackSelector trackSelector = new TrackSelector();

    // Use this for initialization
    void Start () {
        // The scene must contain objects named Player, Ship1 (0), Ship1 (1) and Ship1 (2); Find
        // returns null for a missing name, and the next call then throws.
        trackMechanics.player = GameObject.Find ("Player").GetComponent<FlyPlayerScript>();
        trackMechanics.playerLapCounter = new LapCounter(track.initialPositionTangents[0].position,
                                                      track.initialPositionTangents[0].tangent,
                                                      trackMechanics.player.transform.position,
                                                      track.ringRadius);
        // Setting the player's counter to 0, below the default of 1, makes the player need one
        // more counted crossing than a ship to reach totalLaps + 1.
        trackMechanics.playerLapCounter.lapCount = 0;
        Ship ship1 = GameObject.Find("Ship1 (0)").GetComponent<Ship>();

        LapCounter ship1LapCounter = new LapCounter(track.interpolatedCenters[0].position,
                                                    track.interpolatedCenters[0].tangent,
                                                    ship1.transform.position,
                                                    track.ringRadius);
        trackMechanics.ships.Add(ship1);
        trackMechanics.shipLapCounters.Add(ship1LapCounter);
        ship1 = GameObject.Find("Ship1 (1)").GetComponent<Ship>();
        ship1LapCounter = new LapCounter(track.interpolatedCenters[0].position,
                                                    track.interpolatedCenters[0].tangent,
                                                    ship1.transform.position,
                                                    track.ringRadius);
        trackMechanics.ships.Add(ship1);
        trackMechanics.shipLapCounters.Add(ship1LapCounter);
        ship1 = GameObject.Find("Ship1 (2)").GetComponent<Ship>();
        ship1LapCounter = new LapCounter(track.interpolatedCenters[0].position,
                                                    track.interpolatedCenters[0].tangent,
                                                    ship1.transform.position,
                                                    track.ringRadius);
        trackMechanics.ships.Add(ship1);
        trackMechanics.shipLapCounters.Add(ship1LapCounter);

        MeshFilter selfMeshFilter = GetComponent<MeshFilter>();
        if (selfMeshFilter != null)
        {
            // The same mesh is used for drawing and for collision, so the track that is shown is
            // also the surface ships hit.
            selfMeshFilter.sharedMesh = track.mesh;
        }

        MeshCollider selfMeshCollider = GetComponent<MeshCollider>();
        if (selfMeshCollider != null) 
        {
            selfMeshCollider.sharedMesh = track.mesh;
        }

        AudioListener.volume = 0;
    }

    public static void BuildTrack() {
        track = trackSelector.BuildTrack(1);
    }

    // Update is called once per frame
    public void Update () {
        // After the finish, TrackMechanics is no longer updated. The volume falls by 0.005 per
        // frame, and scene 0 loads once it reaches 0.
        if (finishedBool) {
            AudioListener.volume -= .005f;
            if (AudioListener.volume <= 0) 
            {
                Application.LoadLevel(0);
            }
            return;
        }
        // A non-null result ends the race. The finishing text is made visible and filled from the
        // static TrackMechanics.positionString.
        var positionString = trackMechanics.Update();
        if (positionString != null) 
        {
            finishedBool = true;
            var finishedText = GameObject.Find("FinishedText").GetComponent<Text>();
            finishedText.color = Color.white;
            finishedText.text = "You came in " + TrackMechanics.positionString + ".";
        }

        // Fades the audio in from the 0 set in Start, reaching 1 after 200 frames.
        if (AudioListener.volume < 1) {
            AudioListener.volume += .005f;
        }
    }
}
