// Stand-in for TextMeshPro (a Unity package these machines lack): a UI text that holds its string.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text { get; set; } = "";
    }
}
