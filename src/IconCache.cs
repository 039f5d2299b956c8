/*
 * Keeps one texture per widget type in a static dictionary; the first request loads "Icons/" plus
 * the enum name, and later requests return the stored result, even when it is null.
 */
using System.Collections.Generic;
using UnityEngine;
using Diva.Interface;

namespace Diva.Utilities
{
    /// <summary>
    /// Loads each widget's icon once and keeps it.
    /// </summary>
    public static class IconCache
    {
        static readonly Dictionary<WidgetType, Texture> _icons = new Dictionary<WidgetType, Texture>();

        public static Texture GetIcon(WidgetType widget_type)
        {
            if (!_icons.TryGetValue(widget_type, out Texture icon))
            {
                icon = Resources.Load<Texture>("Icons/" + widget_type.ToString());
                _icons.Add(widget_type, icon);
            }
            return icon;
        }
    }
}
