/*
 * Holds minimum and maximum size and emission values as plain public fields.
 */
using UnityEngine;

internal class AmbientParticleSettings
	{
		public float minSize;

		public float maxSize;

		public float minEmission;

		public float maxEmission;
	}
