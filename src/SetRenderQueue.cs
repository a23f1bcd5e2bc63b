/*
 * Sets the render queues of this renderer's materials from m_queues in order, stopping when either
 * array runs out. By default, material 0 gets queue 3020.
 */
using UnityEngine;


[AddComponentMenu("Rendering/SetRenderQueue")]
public class SetRenderQueue : MonoBehaviour {
		[SerializeField]
		protected int[] m_queues = new int[]{3020};
	   	// Use this for initialization
		protected void Awake () {
			Material[] materials= renderer.materials;
			for(int i=0;i<materials.Length && i<m_queues.Length;i++)
			{
				materials[i].renderQueue = m_queues[i];	
			}
		}
	
}
