// Stand-in for the NGUI label, outside code these machines lack: a component holding its text.
public class UILabel : UnityEngine.MonoBehaviour
{
    public string text;
}
