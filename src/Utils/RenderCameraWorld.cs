using System.Collections;
using Core.Utils;
using UnityEngine;

namespace Utils {
    public class RenderCameraWorld : MonoSingleton<RenderCameraWorld>
    {
        [SerializeField] private Camera m_CameraRenderer ;

        private RenderTexture m_renderTexture; //stored so that we can flush it after capture
        private int m_outputWidth;
        private int m_outputHeight;
        
       
        protected override void Init()
        {
            m_CameraRenderer.enabled = false;
        }

        /// <summary>
        /// SetupCapture
        /// sets up a render texture capture, it needs to return IEnumerator so that we can wait till it
        /// has rendered out a full frame
        /// </summary>
        public IEnumerator SetupCapture(int width,int height)
        {
            // Each call allocates a new render texture with a 24-bit depth buffer; RetrieveTexture
            // destroys it, so calls must be paired one setup to one retrieve.
            m_renderTexture = new RenderTexture(width,height,24);
           
           // Ratio of the camera's pixel height to the requested output height, e.g. a 1080-pixel
           // camera and a 270-pixel output give 4.
           float orthFactor = (float)m_CameraRenderer.pixelHeight / height;
            
            m_outputWidth = width;

            m_outputHeight = height;

            m_CameraRenderer.targetTexture = m_renderTexture;

            // Divides the current size by the ratio, so the size compounds if SetupCapture runs
            // twice without RetrieveTexture in between; RetrieveTexture restores it from the main
            // camera.
            m_CameraRenderer.orthographicSize = m_CameraRenderer.orthographicSize / orthFactor;
            
            // Callers should run this as a coroutine and wait for it before calling
            // RetrieveTexture.
            yield return new WaitForEndOfFrame();
        }

        public Texture2D RetrieveTexture()
        {
            // The camera stays disabled after Init, so the frame is drawn only by this explicit
            // Render call.
            m_CameraRenderer.Render();
            // ReadPixels reads from the active render texture, so it must be set before the read.
            RenderTexture.active = m_renderTexture;
            Texture2D tex = new Texture2D(m_outputWidth, m_outputHeight,TextureFormat.ARGB32,false);
            //presumably this is risky if we go out of bounds due to the texture being
            //larger than the generation!
            tex.ReadPixels(new Rect(0, 0, m_outputWidth, m_outputHeight),0,0);
            // Apply uploads the pixels read on the CPU to the GPU copy of the texture.
            tex.Apply();
            RenderTexture.active = null; //add to stop a memory leak from render texture being used still after generation complete
            Destroy(m_renderTexture); //don't want to leak memory
            m_renderTexture = null;
            m_CameraRenderer.targetTexture = null;
            m_CameraRenderer.enabled = false;

            // Assumes Camera.main exists and is orthographic; its size becomes the baseline for
            // the next capture.
            m_CameraRenderer.orthographicSize = Camera.main.orthographicSize;
            
            return tex;
        }
    }
}
