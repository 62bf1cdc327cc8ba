/*
 * Stand-in for the Vosk offline speech recogniser. There is no acoustic model or decoder here: the
 * recogniser hears no words, so AcceptWaveform never reports a finished utterance, and Result gives
 * Vosk's final-result JSON with empty text.
 */
using System.IO;

namespace Vosk
{
    public static class Vosk
    {
        /// <summary>Sets how much the engine logs; the stand-in writes no log.</summary>
        public static void SetLogLevel(int level) { }
    }

    /// <summary>A speech model, loaded from its folder.</summary>
    public class Model : System.IDisposable
    {
        public Model(string modelPath)
        {
            if (!Directory.Exists(modelPath))
                throw new IOException("Failed to create a model: " + modelPath);
        }

        /// <summary>Frees the model; the stand-in holds nothing.</summary>
        public void Dispose() { }
    }

    public class VoskRecognizer : System.IDisposable
    {
        /// <summary>The grammar (a JSON array of phrases) limits what can be heard; here nothing is.</summary>
        public VoskRecognizer(Model model, float sampleRate, string grammar) { }

        /// <summary>Takes 16-bit mono PCM; true when an utterance has ended, which never happens here.</summary>
        public bool AcceptWaveform(byte[] data, int length) => false;

        /// <summary>The final result of the last utterance: no words were recognised.</summary>
        public string Result() => "{\n  \"text\" : \"\"\n}";

        /// <summary>Forgets the utterance in progress.</summary>
        public void Reset() { }

        /// <summary>Frees the recogniser; the stand-in holds nothing.</summary>
        public void Dispose() { }
    }
}
