using UnityEngine;

public class ParticleDepthFix : MonoBehaviour
{
	//Make these match the names of your Unity 2D Sorting Layers
	public string LayerToPutParticles;
	
	void Start()
	{
		// An empty name falls back to a sorting layer called PARTICLES.
		if (LayerToPutParticles == string.Empty)
            this.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "PARTICLES";
		else this.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = LayerToPutParticles;
	}
}
