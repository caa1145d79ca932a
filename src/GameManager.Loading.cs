/*
 * Declares GameManager's loading panel object and a parameterless callback delegate type.
 */
using UnityEngine;

public partial class GameManager {
    //加载界面, 由LoadingPanel显示/隐藏
    public GameObject loadingPanel;

    public delegate void OnShowLoadingPanelCallBack();
}
