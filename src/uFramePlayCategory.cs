/*
 * Turns a UI button into a category launcher: each click asks the level manager to play this
 * component's CategoryId in the configured PlayMode, passing 0 as the last argument.
 */
using MatchThree;
using UnityEngine;
using UnityEngine.UI;

public class uFramePlayCategory : MonoBehaviour {

    public int CategoryId;
    public Text TxtProgress;
    private Button _thisButton;
    public GamePlayMode PlayMode;

    private void Awake()
    {
        // Needs a Button on the same GameObject; the listener reads CategoryId and PlayMode at
        // click time, so changes made after Awake still apply.
        _thisButton = GetComponent<Button>();
        _thisButton.onClick.AddListener(delegate
        {
            LevelManagerService.Instance.PlayCategoryButton(CategoryId, PlayMode , 0);
        });
    }
}
