/*
 * Stand-in for SharpDX.DirectInput, the game-controller and keyboard input of DirectInput. No device is
 * attached here: GetDevices lists none, so opening a joystick by instance GUID fails as it does for a
 * device that is not there, and the system keyboard reports no key held.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SharpDX.DirectInput
{
    public enum DeviceClass { All = 0, GameControl = 4 }

    public enum DeviceEnumerationFlags { AllDevices = 0, AttachedOnly = 1 }

    public enum DeviceType
    {
        Device = 17, Keyboard = 19, Joystick = 20, Gamepad = 21, Driving = 22, Flight = 23,
        FirstPerson = 24, ControlDevice = 25, Supplemental = 28
    }

    /// <summary>Keyboard keys, numbered by their scan codes.</summary>
    public enum Key
    {
        Escape = 1, D1 = 2, D2 = 3, D3 = 4, D4 = 5, D5 = 6, D6 = 7, D7 = 8, D8 = 9, D9 = 10, D0 = 11,
        Back = 14, Tab = 15, Q = 16, W = 17, E = 18, R = 19, T = 20, Y = 21, U = 22, I = 23, O = 24, P = 25,
        Return = 28, LeftControl = 29, A = 30, S = 31, D = 32, F = 33, G = 34, H = 35, J = 36, K = 37, L = 38,
        LeftShift = 42, Z = 44, X = 45, C = 46, V = 47, B = 48, N = 49, M = 50, RightShift = 54,
        LeftAlt = 56, Space = 57, F1 = 59, F2 = 60, F3 = 61, F4 = 62, F5 = 63, F6 = 64, F7 = 65, F8 = 66,
        F9 = 67, F10 = 68, F11 = 87, F12 = 88
    }

    /// <summary>Where each axis and button sits in a joystick's state, in bytes.</summary>
    public enum JoystickOffset
    {
        X = 0, Y = 4, Z = 8, RotationX = 12, RotationY = 16, RotationZ = 20, Sliders0 = 24, Sliders1 = 28,
        PointOfViewControllers0 = 32, PointOfViewControllers1 = 36, PointOfViewControllers2 = 40, PointOfViewControllers3 = 44,
        Buttons0 = 48, Buttons1 = 49, Buttons2 = 50, Buttons3 = 51, Buttons4 = 52, Buttons5 = 53, Buttons6 = 54, Buttons7 = 55,
        Buttons8 = 56, Buttons9 = 57, Buttons10 = 58, Buttons11 = 59, Buttons12 = 60, Buttons13 = 61, Buttons14 = 62, Buttons15 = 63,
        Buttons16 = 64, Buttons17 = 65, Buttons18 = 66, Buttons19 = 67, Buttons20 = 68, Buttons21 = 69, Buttons22 = 70, Buttons23 = 71,
        Buttons24 = 72, Buttons25 = 73, Buttons26 = 74, Buttons27 = 75, Buttons28 = 76, Buttons29 = 77, Buttons30 = 78, Buttons31 = 79,
        Buttons32 = 80, Buttons33 = 81, Buttons34 = 82, Buttons35 = 83, Buttons36 = 84, Buttons37 = 85, Buttons38 = 86, Buttons39 = 87,
        Buttons40 = 88, Buttons41 = 89, Buttons42 = 90, Buttons43 = 91, Buttons44 = 92, Buttons45 = 93, Buttons46 = 94, Buttons47 = 95,
        Buttons48 = 96, Buttons49 = 97, Buttons50 = 98, Buttons51 = 99, Buttons52 = 100, Buttons53 = 101, Buttons54 = 102, Buttons55 = 103,
        Buttons56 = 104, Buttons57 = 105, Buttons58 = 106, Buttons59 = 107, Buttons60 = 108, Buttons61 = 109, Buttons62 = 110, Buttons63 = 111,
        Buttons64 = 112, Buttons65 = 113, Buttons66 = 114, Buttons67 = 115, Buttons68 = 116, Buttons69 = 117, Buttons70 = 118, Buttons71 = 119,
        Buttons72 = 120, Buttons73 = 121, Buttons74 = 122, Buttons75 = 123, Buttons76 = 124, Buttons77 = 125, Buttons78 = 126, Buttons79 = 127,
        Buttons80 = 128, Buttons81 = 129, Buttons82 = 130, Buttons83 = 131, Buttons84 = 132, Buttons85 = 133, Buttons86 = 134, Buttons87 = 135,
        Buttons88 = 136, Buttons89 = 137, Buttons90 = 138, Buttons91 = 139, Buttons92 = 140, Buttons93 = 141, Buttons94 = 142, Buttons95 = 143,
        Buttons96 = 144, Buttons97 = 145, Buttons98 = 146, Buttons99 = 147, Buttons100 = 148, Buttons101 = 149, Buttons102 = 150, Buttons103 = 151,
        Buttons104 = 152, Buttons105 = 153, Buttons106 = 154, Buttons107 = 155, Buttons108 = 156, Buttons109 = 157, Buttons110 = 158, Buttons111 = 159,
        Buttons112 = 160, Buttons113 = 161, Buttons114 = 162, Buttons115 = 163, Buttons116 = 164, Buttons117 = 165, Buttons118 = 166, Buttons119 = 167,
        Buttons120 = 168, Buttons121 = 169, Buttons122 = 170, Buttons123 = 171, Buttons124 = 172, Buttons125 = 173, Buttons126 = 174, Buttons127 = 175,
    }

    /// <summary>One input device as enumerated.</summary>
    public class DeviceInstance
    {
        public Guid InstanceGuid { get; internal set; }
        public string InstanceName { get; internal set; }
        public DeviceType Type { get; internal set; }
    }

    public class DirectInput : IDisposable
    {
        /// <summary>The devices of a class; no device is attached to the stand-in.</summary>
        public IList<DeviceInstance> GetDevices(DeviceClass deviceClass, DeviceEnumerationFlags flags)
        {
            return new List<DeviceInstance>();
        }

        public void Dispose() { }
    }

    /// <summary>Device settings to make before Acquire.</summary>
    public class DeviceProperties
    {
        /// <summary>How many input events the device queues between reads.</summary>
        public int BufferSize { get; set; }
    }

    /// <summary>One buffered change: which axis or button, and its new value (128 = button down).</summary>
    public struct JoystickUpdate
    {
        public JoystickOffset Offset { get; set; }
        public int Value { get; set; }
    }

    public class JoystickState
    {
        public bool[] Buttons { get; } = new bool[128];
    }

    /// <summary>The keys held at one moment; the stand-in reads no keys, so none is held.</summary>
    public class KeyboardState
    {
        public bool IsPressed(Key key) => false;
    }

    public class Joystick
    {
        public Joystick(DirectInput directInput, Guid deviceGuid)
        {
            Information = directInput.GetDevices(DeviceClass.All, DeviceEnumerationFlags.AttachedOnly)
                .FirstOrDefault(d => d.InstanceGuid == deviceGuid)
                ?? throw new InvalidOperationException("Device is not registered: " + deviceGuid);
        }

        public DeviceInstance Information { get; }
        public DeviceProperties Properties { get; } = new DeviceProperties();

        public void Acquire() { }
        public void Unacquire() { }
        public void Poll() { }

        /// <summary>The events queued since the last read.</summary>
        public JoystickUpdate[] GetBufferedData() => new JoystickUpdate[0];

        public JoystickState GetCurrentState() => new JoystickState();
    }

    /// <summary>The system keyboard.</summary>
    public class Keyboard
    {
        public Keyboard(DirectInput directInput) { }

        public DeviceProperties Properties { get; } = new DeviceProperties();

        public void Acquire() { }
        public void Unacquire() { }

        /// <summary>Which keys are held now.</summary>
        public KeyboardState GetCurrentState() => new KeyboardState();
    }
}
