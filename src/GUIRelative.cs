/*
 * Turns a fraction of the screen width or height into a pixel offset from an anchor; UI.Update
 * uses it each frame to place GUITexture insets.
 */
using UnityEngine;
 public static class GUIRelative{

        public static float xPercentFrom(MUIxAnchor anchor, float width, float percentOffset){  
            float xOffset = width * percentOffset;                
            // Right anchors give a negative offset, e.g. width 800 and 0.1 yield -80.
            if(anchor == MUIxAnchor.Right){                
                xOffset = -xOffset;            
            }                              
            return xOffset;        
		}          
        
		public static float yPercentFrom(MUIyAnchor anchor, float height, float percentOffset) { 
		            float yOffset = height * percentOffset;             
		            if(anchor == MUIyAnchor.Bottom){                
		               yOffset = -yOffset; 
		            }
		            return yOffset;        
        }
     
	}
