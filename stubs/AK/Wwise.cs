// Stand-in for the Wwise sound engine (a host these machines lack): posting an event or setting a
// game parameter prints a line with its name, value and object.
using UnityEngine;

namespace AK.Wwise
{
    /// <summary>
    /// Named after the field it fills, as if a designer had picked an event of that name.
    /// </summary>
    [System.Serializable]
    public class BaseType
    {
        public string Name { get; internal set; }
    }

    [System.Serializable]
    public class Event : BaseType
    {
        public void Post(GameObject gameObject) => Debug.Log($"Wwise event {Name} on {gameObject.name}");
    }

    [System.Serializable]
    public class RTPC : BaseType
    {
        public void SetValue(GameObject gameObject, float value) => Debug.Log($"Wwise RTPC {Name} = {value} on {gameObject.name}");
    }
}
