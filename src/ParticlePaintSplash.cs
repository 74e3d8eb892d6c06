/*
 * Lightens a paint colour for three droplet systems, so a red of 0.5 becomes 0.6 for A and B and
 * 0.8 for C.
 */
using UnityEngine;

public class ParticlePaintSplash : MonoBehaviour {

	public ParticleSystem dropletsA;
	public ParticleSystem dropletsB;
	public ParticleSystem dropletsC;

	public void SetColour (Color colour) {
		colour.r += 0.1f;
		colour.g += 0.1f;
		colour.b += 0.1f;
		dropletsA.startColor = colour;
		dropletsB.startColor = colour;
		colour.r += 0.2f;
		colour.g += 0.2f;
		colour.b += 0.2f;
		dropletsC.startColor = colour;
	}
}
