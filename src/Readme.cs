using System;
using UnityEngine;

/// <summary>
/// <see cref="ScriptableObject"/> that contains information for a Readme Editor.
/// </summary>
public class Readme : ScriptableObject
{
	/// <summary>
	/// Serializable class for a header and text section inside the Readme Editor.
	/// </summary>
	[Serializable]
    public class Section
    {
        /// <summary>
        /// Each section holds a heading, body text and an optional link label and address.
        /// </summary>
        public string heading, text, linkText, url;
    }

    public Texture2D icon;
    public string title;
    public Section[] sections;
    /// <summary>
    /// Flag kept with the asset to record whether the layout has been loaded.
    /// </summary>
    public bool loadedLayout;
}
