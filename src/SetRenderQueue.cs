using UnityEngine;

/** A simple script to set the render queue for an object with a Renderer object. 
 */
public class SetRenderQueue : MonoBehaviour
{//as 设置队列函数
	private Material mMat;
	/// <summary>
	/// The render queue to set, leave as-is for default.
	/// </summary>
	public int renderQueue = 3000;
	
	void Start ()
	{
		Renderer ren = GetComponent<Renderer>();
		// If we failed to find the Renderer component, try particle systems..
		if (ren == null)
		{
			ParticleSystem ps = GetComponent<ParticleSystem>();
			if (ps != null)
			{
				ren = ps.GetComponent<Renderer>();
			}
		}				
		if (ren != null)
		{
			// A copy of the shared material keeps the queue change to this renderer only. The copy
			// is destroyed in OnDestroy.
			mMat = new Material( ren.sharedMaterial );
			mMat.renderQueue = renderQueue;
			ren.material = mMat;
		}
	}
	
	void OnDestroy()
	{
		if (mMat != null)
		{
			Destroy( mMat );
		}
	}
}
