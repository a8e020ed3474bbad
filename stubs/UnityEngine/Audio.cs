// Plain stand-in for the Unity engine: audio sources, clips and the microphone. No sound is played.
// Hear is the stand-in's own hook for the device: the tone that the microphone hears from then on.
using System;

namespace UnityEngine
{
	public enum FFTWindow { Hamming }

	public class AudioClip
	{
		internal int frequency;
		internal bool fromMicrophone;

		public bool isReadyToPlay => true;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;

		/// <summary>
		/// For a playing microphone clip, the magnitudes of the lowest n bins of a Hamming-windowed
		/// DFT of the last 2n samples heard, each divided by 2n; n zeros for any other source.
		/// </summary>
		public float[] GetSpectrumData(int numSamples, int channel, FFTWindow window)
		{
			float[] spectrum = new float[numSamples];
			if (!isPlaying || clip == null || !clip.fromMicrophone) return spectrum;
			int n = 2 * numSamples;
			double first = Math.Floor(Microphone.heardUntil * clip.frequency) - n;
			double[] samples = new double[n], cos = new double[n], sin = new double[n];
			for (int j = 0; j < n; j++)
			{
				samples[j] = Microphone.amplitude * Math.Sin(2 * Math.PI * Microphone.tone * (first + j) / clip.frequency)
					* (0.54 - 0.46 * Math.Cos(2 * Math.PI * j / (n - 1)));
				cos[j] = Math.Cos(2 * Math.PI * j / n);
				sin[j] = Math.Sin(2 * Math.PI * j / n);
			}
			for (int k = 0; k < numSamples; k++)
			{
				double re = 0, im = 0;
				for (int j = 0; j < n; j++)
				{
					re += samples[j] * cos[k * j % n];
					im -= samples[j] * sin[k * j % n];
				}
				spectrum[k] = (float)(Math.Sqrt(re * re + im * im) / n);
			}
			return spectrum;
		}
	}

	public static class Microphone
	{
		internal static float tone, amplitude;
		/// <summary>Unscaled seconds of sound heard since the program started.</summary>
		internal static double heardUntil;

		/// <summary>Starts recording what the microphone hears into a clip that is ready at once.</summary>
		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			return new AudioClip { frequency = frequency, fromMicrophone = true };
		}

		/// <summary>Stand-in only: from now on the microphone hears a sine tone (0, 0 is silence).</summary>
		public static void Hear(float hertz, float amplitude)
		{
			tone = hertz;
			Microphone.amplitude = amplitude;
		}
	}
}
