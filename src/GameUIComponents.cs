/*
 * Holds inspector-assigned references to UI elements for four screens: normal play, timed play,
 * win and game over.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUIComponents : MonoBehaviour 
{

	#region Normol Play 
	/// <summary>
	/// This is the root object of the normal-play panel, with text fields for category, level,
	/// moves and best moves, and three star objects.
	/// </summary>
	public GameObject _NormalPlay;
	public Text PlayTxtCategoryName;
	public Text PlayTxtLevel;
	public Text PlayTxtLevel2;
	public Text PlayTxtMoves;
	public Text PlayTxtBestMoves;
	public GameObject PlayImgStarOn1;
	public GameObject PlayImgStarOn2;
	public GameObject PlayImgStarOn3;
	#endregion

	#region Time Play
	/// <summary>
	/// This is the root of the timed-play panel, with a timer text, a progress fill image and its
	/// own three star objects.
	/// </summary>
	public GameObject _TimePlay;
	public Text PlayTxtTime;
	public Image PlayImgTimeProgressFill;
	public GameObject PlayTimeImgStarOn1;
	public GameObject PlayTimeImgStarOn2;
	public GameObject PlayTimeImgStarOn3;
	#endregion

	#region Win
	public Text WinTxtLevel;
	public Text WinTxtMoves;
	public Text WinTxtBestMoves;
	public GAui WinAnimStarOn1;
	public GAui WinAnimStarOn2;
	public GAui WinAnimStarOn3;
	#endregion

	#region Game Over 
	public Text GameOverTxtLevel;
	public Text GameOverTxtMoves;
	public Text GameOverTxtTargetMoves;
	#endregion
}
