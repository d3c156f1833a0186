/*
 * Scales Unity's immediate-mode GUI so layouts made for a reference resolution fill the screen. A
 * 1024×768 reference on a 2048×1536 screen scales both axes by 2, and differing aspect ratios
 * stretch unevenly.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public class GUIUtils
    {
        public GUIUtils()
        {
        }
        
        public static void ScaleGUIMatrixWithReferenceResolution(Vector2 referenceResolution){
            float scale_x = Screen.width/referenceResolution.x;
            float scale_y = Screen.height/referenceResolution.y;
            GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(scale_x,scale_y,1.0f));
        }
    }
}
