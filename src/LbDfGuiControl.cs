/*
 * Drives a Game Center leaderboard shown in a DF-GUI scroll panel and reports outcomes to
 * PlayMaker. Awake subscribes the handlers and then initializes the manager. A successful
 * authentication requests the current player's score, and its handler stores the rank and score in
 * public fields. A LoadGlobalScore request completes in OnScoreListLoaded, which caches the board
 * and calls ShowGlobalScores one second later to rebuild the panel with one prefab row per score,
 * highlighting the local player's row. Handlers broadcast Global_WWW_success or Global_WWW_error
 * so FSMs can react.
 */
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// Populates list UI with score data.
/// </summary>
public class LbDfGuiControl : MonoBehaviour
{
    /// <summary>
    /// Rows are added as children of this panel, and all of its existing children are removed
    /// before each refresh.
    /// </summary>
    public dfScrollPanel m_scrollPanel;
    public GameObject m_scoreEntryPrefab;
    /// <summary>
    /// Tint applied to all three labels of the local player's row, which are also outlined.
    /// </summary>
    public Color playerColor = new Color(0.2f, 0.8f, 0.4f, 0.5f);
    public int userRank;
    /// <summary>
    /// Filled by an unchecked cast of userScore, so values outside the int range do not survive it.
    /// </summary>
    public int userScoreConverted;
    public long userScore;
    
    /// <summary>
    /// Together with startRank, sets the window of ranks both requested and displayed.
    /// </summary>
    public int numberOfRanks = 10;
    public int startRank = 1;
    private int endRank = 10;

    public float scrollPosY;
    /// <summary>
    /// Starts true and is cleared only by a successful authentication. Its value is mirrored into
    /// the PlayMaker global gc_AuthFailed.
    /// </summary>
    public bool AuthFailed = true;

    private string leaderBoardId = "grp.SingleGame01";    // Inser here yours ID (Goole Play or iTunes Connect)
    /// <summary>
    /// Only the display reads this. The load requests pass GLOBAL directly, so both must change
    /// together.
    /// </summary>
    private GCCollectionType diplayCollection = GCCollectionType.GLOBAL;

    /// <summary>
    /// Stays null until a score list loads successfully. Until then, ShowGlobalScores only clears
    /// the panel.
    /// </summary>
    private GCLeaderBoard loadedLeaderBoard;

    private void Awake()
    {
        //Connect to all required events for handling results for GC calls (Authentication, requesting scopes, loading leaderboard
        GameCenterManager.OnAuthFinished += OnAuthFinished;
        GameCenterManager.OnPlayerScoreLoaded += OnPlayerScoreLoaded;
        GameCenterManager.OnScoreSubmited += OnScoreSubmited;
        GameCenterManager.OnScoresListLoaded += OnScoreListLoaded;
        // Subscribing before init lets callbacks raised during initialization, such as
        // authentication, reach these handlers.
        GameCenterManager.init();
    }

    private void LoadUserScore()
    {
        // Loads the current player's score from GameCenter.
        GameCenterManager.loadCurrentPlayerScore(leaderBoardId, GCBoardTimeSpan.ALL_TIME, GCCollectionType.GLOBAL);
        Debug.LogWarning("MW User Score requested");        
    }

     // Requests the scores for the leaderboard
    private void LoadGlobalScore()
    {
        // The result arrives through OnScoreListLoaded.
        GameCenterManager.loadScore(leaderBoardId, startRank, numberOfRanks, GCBoardTimeSpan.ALL_TIME, GCCollectionType.GLOBAL);
        Debug.LogWarning("MW Global leaderboard scores requested");
        Debug.LogWarning("startRow" + startRank);
        Debug.LogWarning("number of Ranks" + numberOfRanks);
    }

    private void ShowGlobalScores()
    {
        //Destroying all prefabs in scrollpanel if existent
        if (m_scrollPanel.Controls != null)
        {
            // Walks backwards because each RemoveControl shrinks Controls, so a forward index
            // would skip entries.
            for (int i = m_scrollPanel.Controls.Count - 1; i >= 0; i--)
            {
                // Every child is assumed to be a dfPanel. Any other type makes entry null, and the
                // next lines then throw.
                dfPanel entry = m_scrollPanel.Controls[i] as dfPanel;
                m_scrollPanel.RemoveControl(entry);
                // DestroyImmediate removes the old rows before new ones are added in this same
                // call.
                DestroyImmediate(entry.gameObject);
            }
        }
        Debug.LogWarning("MW cleaned scrollpanel");

        // Broadcast even when loadedLeaderBoard is null below.
        PlayMakerFSM.BroadcastEvent("Global_WWW_success");

        Debug.Log("MW Leaderboard data received successful");

        if (loadedLeaderBoard != null)
        {
            Debug.LogWarning("MW start showing scores");

            // For example, startRank 1 and numberOfRanks 10 give endRank 11, and the loop walks
            // ranks 1 to 10.
            endRank = startRank + numberOfRanks;
            for (int i = startRank; i < endRank; i++)
			{
                GCScore score = loadedLeaderBoard.GetScore(i, GCBoardTimeSpan.ALL_TIME, diplayCollection);
                // A null score means the board has fewer entries than the window, so the loop
                // stops at the first gap.
                if (score != null)
                {
                    Debug.LogWarning("Rank:" + i);
                    Debug.LogWarning("Score:" + score.GetLongScore());
                    Debug.LogWarning("PID:" + score.playerId);

                    dfControl newScore = m_scrollPanel.AddPrefab(m_scoreEntryPrefab);
                    // The prefab's child order fixes the roles: index 2 is the name, 0 the score
                    // and 1 the rank.
                    dfLabel currPlayerLabel = newScore.Controls[2] as dfLabel;
                    dfLabel currScoreLabel = newScore.Controls[0] as dfLabel;
                    dfLabel currRankLabel = newScore.Controls[1] as dfLabel;

                    GameCenterPlayerTemplate playerTemplate = GameCenterManager.GetPlayerById(score.playerId);
                    // Without a known player record, the name label keeps the prefab's text.
                    if (playerTemplate != null)
                    {
                        currPlayerLabel.Text = "" + playerTemplate.alias;
                        Debug.LogWarning("Name:" + playerTemplate.alias);
                    }
                    currScoreLabel.Text = score.GetLongScore() + "";
                    currRankLabel.Text = i + ".";
                    
                    // Compares each row against the authenticated local player to find their own
                    // row.
                    if (score.playerId == GameCenterManager.player.playerId)
                    {
                        currPlayerLabel.Color = playerColor;
                        currScoreLabel.Color = playerColor;
                        currRankLabel.Color = playerColor;

                        currPlayerLabel.Outline = true;
                        currScoreLabel.Outline = true;
                        currRankLabel.Outline = true;
                        
                        Debug.LogWarning("MW found player in scrollpanel, decorated");
                    }
					
					
                }
                else
                {
                    Debug.Log("MW: no more data in list");
                    break;
                }
			}
        }   
    }



    /// <summary>
    /// Raises the authentication result event.
    /// </summary>
    /// <param name="res">Res.</param>
    private void OnAuthFinished(ISN_Result res)
    {
        if (res.IsSucceeded)
        {
            AuthFailed = false;
            FsmBool gc_Fail = FsmVariables.GlobalVariables.GetFsmBool("gc_AuthFailed");
            gc_Fail.Value = false;
            // The player's score is requested only after authentication succeeds.
            LoadUserScore();
        }
        else
        {
            IOSNativePopUpManager.showMessage("Game Center ", "Player authentication failed.");
            AuthFailed = true;
            FsmBool gc_Fail = FsmVariables.GlobalVariables.GetFsmBool("gc_AuthFailed");
            gc_Fail.Value = true;
        }
    }

    /// <summary>
    /// Raises the score submited event.
    /// </summary>
    /// <param name="res">Res.</param>
    private void OnScoreSubmited(ISN_Result res)
    {
        if (res.IsSucceeded)
        {
            PlayMakerFSM.BroadcastEvent("Global_WWW_success");
            Debug.Log("MW Score submit successful");
        }
        else
        {
            PlayMakerFSM.BroadcastEvent("Global_WWW_error");
            Debug.Log("MW Score submit failed!");
        }
    }

    /// <summary>
    /// Raises the player score loaded event.
    /// </summary>
    /// <param name="res">Res.</param>
    private void OnPlayerScoreLoaded(ISN_PlayerScoreLoadedResult res)
    {
        Debug.LogWarning("MW user score loaded event raised");
        if (res.IsSucceeded)
        {
            GCScore score = res.loadedScore;

            // The fields are set before the broadcast, so listeners see the new values.
            userRank = score.rank;
            userScore = score.GetLongScore();
            userScoreConverted = (int)userScore;

            Debug.LogWarning("UserRank:" + score.rank);
            Debug.LogWarning("userScoreConverted:" + userScoreConverted);

            PlayMakerFSM.BroadcastEvent("Global_WWW_success");

            Debug.Log("MW User score received successful");
        }
        else
        {
            PlayMakerFSM.BroadcastEvent("Global_WWW_error");
            Debug.Log("MW User score receive failed!");
        }
    }

    private void OnScoreListLoaded(ISN_Result res)
    {
        Debug.Log("MW Leaderboard Scores is loaded event");

        if (res.IsSucceeded)
        {
            // The board is taken from the manager by id, not from the result.
            loadedLeaderBoard = GameCenterManager.GetLeaderBoard(leaderBoardId);
            // Invoke finds the method by name, so renaming ShowGlobalScores stops the display from
            // updating.
            this.Invoke("ShowGlobalScores", 1.0f);
        }
        else
        {
            PlayMakerFSM.BroadcastEvent("Global_WWW_error");
            Debug.Log("MW Leaderboard data receive failed!");
        }
    }


}
