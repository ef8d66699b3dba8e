using System.Collections.Generic;
using SXChannel;
using UnityEngine;

/// <summary>
/// The home screen.
/// </summary>
public class MainFrame : Frame
{
    public GameObject startBtn;

    /// <summary>
    /// The start button opens the level list; each channel link under the frame gets the rating
    /// link as "Key1".
    /// </summary>
    public override void Open()
    {
        base.Open();
        UIEventListener.Get(startBtn).onClick = delegate
        {
            NodeManager.OpenNode<SelectNode>();
        };
        string url = Application.platform == RuntimePlatform.Android ? UtilPath.androidFavoURL : UtilPath.iosFavoURL;
        foreach (IChannelLink link in GetComponentsInChildren<IChannelLink>(true))
        {
            link.ChannelLink(new Dictionary<string, string>() { { "Key1", url } });
        }
    }
}
