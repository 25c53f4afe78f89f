/*
 * Builds, once at start, a child object named "Shadow" that draws this object's shadow volume mesh
 * with the pass materials the active shadow backend needs. It then turns the ShadowVolume
 * component off so only the child renders. The mesh and materials are assigned as shared
 * references, and the child takes the volume's layer and sits at zero local offset and rotation.
 * When no ShadowVolumeRenderer instance exists, nothing is built and the ShadowVolume stays
 * enabled.
 */
using UnityEngine;

[RequireComponent (typeof (ShadowVolume))]
public class ShadowComponentToGO : MonoBehaviour {
	#region methods

	public void Start () {
		ShadowVolumeRenderer ShadowRenderer = ShadowVolumeRenderer.Instance;
		
		if(ShadowRenderer == null){
			return;	
		}
		
		ShadowVolumeBackend Backend = ShadowRenderer.Backend;
		ShadowVolume ShadowVolume	= GetComponent<ShadowVolume> ();
		
		GameObject ShadowGO			= new GameObject("Shadow");
		ShadowGO.layer				= ShadowVolume.Layer;
		
		ShadowGO.transform.parent		= this.gameObject.transform;
		ShadowGO.transform.localPosition= Vector3.zero;
		ShadowGO.transform.localRotation= Quaternion.identity;
		
		MeshFilter shadowMF			= ShadowGO.AddComponent<MeshFilter> ();
		shadowMF.sharedMesh			= ShadowVolume.ShadowMesh;
		
		Material[] m				= null;

		// Simple volumes get the shorter pass list, while other volumes put the "Always" passes
		// first. For example, under the alpha backend a non-simple volume gets four materials in
		// the order back-always, front-always, front, back.
		if(Backend == ShadowVolumeBackend.StencilBuffer)
		{
			if( ShadowVolume.IsSimple == true ){
				m						= new Material[1];
				m[0]					= ShadowVolume.stencilFrontBack;
			}else{
				m						= new Material[2];
				m[0]					= ShadowVolume.stencilBackFrontAlways;
				m[1]					= ShadowVolume.stencilFrontBack;
			}
		}
		else if(Backend == ShadowVolumeBackend.StencilBufferNoTwoSided)
		{
			if( ShadowVolume.IsSimple == true ){
				m						= new Material[2];
				m[0]					= ShadowVolume.stencilFront;
				m[1]					= ShadowVolume.stencilBack;
			}else{
				m						= new Material[4];
				m[0]					= ShadowVolume.stencilBackAlways;
				m[1]					= ShadowVolume.stencilFrontAlways;
				m[2]					= ShadowVolume.stencilFront;
				m[3]					= ShadowVolume.stencilBack;
			}
		}
		else if (Backend == ShadowVolumeBackend.AlphaChannel)
		{
			if( ShadowVolume.IsSimple == true ){
				m								= new Material[2];
				m[0]							= ShadowVolume.alphaFront;
				m[1]							= ShadowVolume.alphaBack;
			}else{
				m								= new Material[4];
				m[0]							= ShadowVolume.alphaBackAlways;
				m[1]							= ShadowVolume.alphaFrontAlways;
				m[2]							= ShadowVolume.alphaFront;
				m[3]							= ShadowVolume.alphaBack;
			}
		}
		else if (Backend == ShadowVolumeBackend.AlphaChannelNoBlendOp)
		{
			if( ShadowVolume.IsSimple == true ){
				m								= new Material[2];
				m[0]							= ShadowVolume.alphaFront;
				m[1]							= ShadowVolume.alphaBackNoBlendOp;
			}else{
				m								= new Material[4];
				m[0]							= ShadowVolume.alphaBackAlways;
				m[1]							= ShadowVolume.alphaFrontAlwaysNoBlendOp;
				m[2]							= ShadowVolume.alphaFront;
				m[3]							= ShadowVolume.alphaBackNoBlendOp;
			}
		}
		
		MeshRenderer shadowMR = ShadowGO.AddComponent<MeshRenderer> ();
		shadowMR.sharedMaterials = m;
		
		// The source component is switched off only after the child has its mesh and materials.
		ShadowVolume.enabled = false;
	}
	#endregion
}
