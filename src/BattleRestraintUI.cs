/*
 * Shows a panel with Show and hides it from its close button under bg/close btn, which plays the
 * button sound and then deactivates the whole GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleRestraintUI : MonoBehaviour
{

    private Button closeBtn;
    void Start()
    {
        Init();
    }

    void Init()
    {
        closeBtn = transform.Find("bg/close btn").GetComponent<Button>();
        closeBtn.onClick.AddListener(delegate ()
        {
            SoundManager.Instance.PlayAudio(AudioName.UI_BUTTON.ToString(), false, 0.5f);
            Hide();
        });
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    private void Hide()
    {
        this.gameObject.SetActive(false);
    }

    private void Update()
    {
    }
}
