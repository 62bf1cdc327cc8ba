/*
 * Stand-in for the Vosk offline speech recogniser. There is no acoustic model or decoder here: the
 * recogniser hears no words. It still finds where an utterance ends, as Vosk does: AcceptWaveform takes
 * 16-bit mono PCM and returns true once sound has been followed by half a second of silence, and
 * Result then gives Vosk's final-result JSON with empty text.
 */
using System;
using System.IO;

namespace Vosk
{
    public static class Vosk
    {
        /// <summary>Sets how much the engine logs; the stand-in writes no log.</summary>
        public static void SetLogLevel(int level) { }
    }

    /// <summary>A speech model, loaded from its folder.</summary>
    public class Model
    {
        public Model(string modelPath)
        {
            if (!Directory.Exists(modelPath))
                throw new IOException("Failed to create a model: " + modelPath);
        }
    }

    public class VoskRecognizer
    {
        /// <summary>RMS level (of 32768) above which a buffer counts as sound.</summary>
        private const double SoundLevel = 500;

        private readonly float sampleRate;
        private bool heardSound;
        private long silentSamples;

        /// <summary>The grammar (a JSON array of phrases) limits what can be heard; here nothing is.</summary>
        public VoskRecognizer(Model model, float sampleRate, string grammar)
        {
            this.sampleRate = sampleRate;
        }

        /// <summary>Takes length bytes of 16-bit little-endian mono PCM; true when an utterance has ended.</summary>
        public bool AcceptWaveform(byte[] data, int length)
        {
            int samples = length / 2;
            if (samples == 0) return false;
            double sum = 0;
            for (int i = 0; i < samples; i++)
            {
                short s = BitConverter.ToInt16(data, 2 * i);
                sum += (double)s * s;
            }
            if (Math.Sqrt(sum / samples) > SoundLevel)
            {
                heardSound = true;
                silentSamples = 0;
                return false;
            }
            if (!heardSound) return false;
            silentSamples += samples;
            if (silentSamples < sampleRate / 2) return false;
            Reset();
            return true;
        }

        /// <summary>The final result of the last utterance: no words were recognised.</summary>
        public string Result() => "{\n  \"text\" : \"\"\n}";

        /// <summary>Forgets the utterance in progress.</summary>
        public void Reset()
        {
            heardSound = false;
            silentSamples = 0;
        }
    }
}
