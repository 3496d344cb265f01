// Stand-in for Unity's UnityEngine.UI.InputField: holds the typed text (no keyboard here; the host or a test sets it).
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        private string m_Text = string.Empty;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }
    }
}
