/*
 * Opens a URL on button click; the URL comes from the "Key1" entry of the dictionary passed to
 * ChannelLink.
 */
using UnityEngine;
using UnityEngine.UI;
using SXChannel;
using System.Collections.Generic;
public class RateOpenUrlScript : MonoBehaviour, IChannelLink
{
    private Button m_Btn;
    private string m_URL;
    // Use this for initialization
    void Start () {
        m_Btn = gameObject.GetComponent<Button>();
        m_Btn.onClick.AddListener(onClickBtn);
    }

    private void onClickBtn()
    {
        // Uses the URL ChannelLink stored last; before that call m_URL is null.
        Application.OpenURL(m_URL);
    }

    public void ChannelLink(object obj)
    {
        Dictionary<string, string> Params = obj as Dictionary<string, string>;
        m_URL =  Params["Key1"];
    }
}
