// Stand-in for FairyGUI: makes the objects a view lists; GLoader/GLoader3D extensions set here are
// used for every loader made afterwards.
using System;
using UnityEngine;

namespace FairyGUI
{
    public static class UIObjectFactory
    {
        static Type loaderType, loader3DType;

        static UIObjectFactory() { Host.onReset += Clear; }

        public static void SetLoaderExtension(Type type) { loaderType = type; }
        public static void SetLoader3DExtension(Type type) { loader3DType = type; }

        static void Clear() { loaderType = null; loader3DType = null; }

        // kind is a view-file type name; null when unknown.
        internal static GObject NewObject(string kind)
        {
            switch (kind)
            {
                case "text": return new GTextField();
                case "button": return new GButton();
                case "progress": return new GProgressBar();
                case "list": return new GList();
                case "loader": return (GObject)Activator.CreateInstance(loaderType ?? typeof(GLoader));
                case "loader3d": return (GObject)Activator.CreateInstance(loader3DType ?? typeof(GLoader3D));
                default: return null;
            }
        }
    }
}
