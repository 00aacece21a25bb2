/*
 * Drives the static CommunicationManager end to end. Over TCP, a loopback client writes commands
 * and reads the reply lines. Over GPIO, the test writes an input value to a temporary file and
 * watches the state events. Handler collects every event the manager raises under a lock, and Next
 * waits for and consumes them in order, so each test reads events as a sequence. The manager, its
 * settings and the session's roles are static and shared, so the constructor and Dispose put them
 * back in a known state around each test.
 */
using CMP.Core.Windows.Communication;
using CMP.Core.Windows.Communication.Enums;
using CMP.Core.Windows.Communication.Events;
using CMP.Core.Windows.Communication.Models;
using CMP.Core.Windows.Models;
using CMP.Core.Windows.Session;
using CMP.Core.Models.Camera;
using CMP.Core.Models.Comparison;
using GPIOWrapper.Helpers;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Tests.Communication
{
    /// <summary>
    /// The manager with a TcpClient on loopback and with the GPIO chip stand-in. It shares the GPIO registry key and
    /// the stand-in with tests/GPIO, so it runs in their collection.
    /// </summary>
    [Collection("GPIO")]
    public class CommunicationManagerTests : IDisposable
    {
        /// <summary>
        /// This temporary file is named to the GPIO layer through GPIO_STANDIN_INPUTS; its text is
        /// the input value, which SetInputs rewrites.
        /// </summary>
        private readonly string inputs = Path.GetTempFileName();
        /// <summary>
        /// Handler may add to this from other threads while Next drains it, so it is always touched
        /// under lock(events).
        /// </summary>
        private readonly List<CommunicationEventArgs> events = new List<CommunicationEventArgs>();
        /// <summary>
        /// Numbered 1 to match "START 1" and CompareRoleNumber 1; the role enters the session only
        /// in tests that call AddRole.
        /// </summary>
        private readonly CMPRole role = new CMPRole() { Name = "First", Number = 1 };
        private bool roleAdded;
        private TcpClient client;
        private StreamReader reader;
        private StreamWriter writer;

        /// <summary>
        /// Inputs start at 0 so no bit is set when a GPIO test begins; setting
        /// GPIO_STANDIN_ITE_ADDR to null removes that variable for this process.
        /// </summary>
        public CommunicationManagerTests()
        {
            Environment.SetEnvironmentVariable("GPIO_STANDIN_INPUTS", inputs);
            Environment.SetEnvironmentVariable("GPIO_STANDIN_ITE_ADDR", null);
            SetInputs(0);
            CommunicationManager.CommunicationHandler += Handler;
        }

        public void Dispose()
        {
            // Stopping the manager and setting the method back to None keeps a channel from
            // outliving the test in the shared static manager.
            CommunicationManager.Stop();
            CommunicationManager.CommunicationHandler -= Handler;
            CommunicationManager.Settings.CommunicationMethod = CMPCommunicationMethod.None;
            client?.Close();
            // The role is removed only if this test added it, because the session's role list is
            // shared.
            if (roleAdded)
                Session.Content.ComparisonRoles.Remove(role);
            SystemHelper.ClearGPIOSettings();
            File.Delete(inputs);
        }

        private void Handler(object sender, CommunicationEventArgs e)
        {
            lock (events) events.Add(e);
        }

        private void SetInputs(int value) => File.WriteAllText(inputs, value.ToString());

        private void AddRole()
        {
            Session.Content.ComparisonRoles.Add(role);
            roleAdded = true;
        }

        /// <summary>
        /// Port 0 makes the OS pick a free loopback port; the listener is stopped again so the
        /// manager can bind that port.
        /// </summary>
        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Waits for the first event that matches and drops it and those before it.
        /// </summary>
        private CommunicationEventArgs Next(Func<CommunicationEventArgs, bool> match)
        {
            // There are 100 tries, 50 ms apart, which gives about five seconds before the
            // TimeoutException.
            for (int i = 0; i < 100; i++)
            {
                lock (events)
                {
                    int index = events.FindIndex(x => match(x));
                    if (index >= 0)
                    {
                        var e = events[index];
                        // Removing the match and everything before it means the next call sees
                        // only later events, so repeated calls read events in the order they were
                        // raised.
                        events.RemoveRange(0, index + 1);
                        return e;
                    }
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException();
        }

        private CommunicationEventArgs Next(CommunicationEventType type) => Next(x => x.Type == type);

        private void StartTcp()
        {
            CommunicationManager.Settings.CommunicationMethod = CMPCommunicationMethod.TCP;
            CommunicationManager.Settings.TcpPort = FreePort();
            // Start returns whether the channel runs, as StartSaysWhetherTheChannelRuns shows.
            Assert.True(CommunicationManager.Start());
            client = new TcpClient("127.0.0.1", CommunicationManager.Settings.TcpPort);
            client.ReceiveTimeout = 5000;
            reader = new StreamReader(client.GetStream());
            writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
            // Waiting for a Status event that has a message makes sure the manager has reacted to
            // the connection before any command is written.
            Assert.NotNull(Next(CommunicationEventType.Status).Message);
        }

        /// <summary>
        /// Builds a comparison result for role that is an error exactly when shape numbers are
        /// given, each listed as an error shape, with no camera scenes.
        /// </summary>
        private static ComparisonSendData Result(CMPRole role, params int[] errorShapes) => new ComparisonSendData()
        {
            Role = role,
            IsError = errorShapes.Length > 0,
            CameraScenes = new List<KeyValuePair<Camera, CameraScene>>(),
            ErrorShapes = errorShapes.Select(x => new ShapeCMPResult() { ShapeNumber = x }).ToList()
        };

        /// <summary>
        /// The window's STARTs are answered in tests/QuaviRa; here the lines the main window takes, and BUSY while the
        /// operator compares.
        /// </summary>
        [Fact]
        public void TcpCommandsRaiseEventsAndBusyIsAnswered()
        {
            // The role numbered 1 is put in the session before the channel starts.
            AddRole();
            StartTcp();

            writer.WriteLine("open x.cmp");
            Assert.Equal("x.cmp", Next(CommunicationEventType.OpenFile).FileName);
            // While ExternalBusy is in force, START is answered BUSY and raises no StartProcess;
            // Free ends that state and sends READY.
            CommunicationManager.ExternalBusy();
            writer.WriteLine("START 1");
            Assert.Equal("BUSY", reader.ReadLine());
            lock (events) Assert.DoesNotContain(events, x => x.Type == CommunicationEventType.StartProcess);
            CommunicationManager.Free();
            Assert.Equal("READY", reader.ReadLine());
            writer.WriteLine("EXIT");
            // EXIT raises ExitProgram, and a command the manager does not know is answered
            // UNKNOWN.
            Next(CommunicationEventType.ExitProgram);
            writer.WriteLine("HELLO 1");
            Assert.Equal("UNKNOWN", reader.ReadLine());
        }

        [Fact]
        public void TcpSendsResultsAndModes()
        {
            // No AddRole here, because the results carry the role as data and do not look it up in
            // the session.
            StartTcp();

            // A result line has the role number followed by OK, or by ERROR and a code built from
            // the error shapes (1, 3 and 10 in the second send).
            CommunicationManager.Send(Result(role));
            Assert.Equal("RESULT 1 OK", reader.ReadLine());
            CommunicationManager.Send(Result(role, 1, 3, 10));
            Assert.Equal("RESULT 1 ERROR 0502", reader.ReadLine());
            CommunicationManager.Send(new IRLedSendData() { Enable = true });
            Assert.Equal("IRLED ON", reader.ReadLine());
            CommunicationManager.Send(new StandbySendData() { StandbyMode = false });
            Assert.Equal("STANDBY OFF", reader.ReadLine());
            CommunicationManager.Send(new MaintenanceModeSendData() { MaintenanceMode = true });
            Assert.Equal("MAINTENANCE ON", reader.ReadLine());
            CommunicationManager.Send(new ToggleBitSendData() { BitIndex = 4, IsCurrentStateOn = true });
            // The reply names the bit's new state, the opposite of IsCurrentStateOn.
            Assert.Equal("BIT 4 OFF", reader.ReadLine());
        }

        [Fact]
        public void GpioStartBitComparesAndResultsSetOutputs()
        {
            AddRole();
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\GPIOSettings").SetValue("IC_Type", "2");
            CommunicationManager.Settings.CommunicationMethod = CMPCommunicationMethod.GPIO;
            // A rise of the start bit then raises StartProcess for the role numbered 1, and
            // Assert.Same checks that it is the session's own object.
            CommunicationManager.Settings.MoldOverGPIOSettings.CompareRoleNumber = 1;
            Assert.True(CommunicationManager.Start());
            // The first state is 0 because the constructor wrote 0 to the inputs.
            Assert.Equal(0, Next(CommunicationEventType.GPIOStateChanged).GPIOState);
            Thread.Sleep(200);   // the poll takes its first reading

            SetInputs(0xFF);   // bits 3-7 are outputs, so only Start, Robot mode and Alarm show
            var state = Next(CommunicationEventType.GPIOStateChanged);
            // Masking 0xFF to the three input bits gives 0x07; the rise puts the mold at step 1
            // and starts the role.
            Assert.Equal(0x07, state.GPIOState);
            Assert.True(state.RobotMode && state.Alarm);
            Assert.Equal(1, state.MoldStep);
            Assert.Same(role, Next(CommunicationEventType.StartProcess).Role);

            CommunicationManager.Send(Result(role, 2));
            // An error result moves the mold to step 3 and adds bit 5 to the state (0x07 becomes
            // 0x27), with Reject set and the reject count at 1.
            state = Next(x => x.MoldStep == 3);
            Assert.Equal(0x27, state.GPIOState);
            Assert.True(state.Reject);
            Assert.Equal(1, state.RejectCount);

            // Bit 1 is one of the three input bits, so only the toggle of bit 6 shows: 0x27
            // becomes 0x67.
            CommunicationManager.Send(new ToggleBitSendData() { BitIndex = 1 });
            CommunicationManager.Send(new ToggleBitSendData() { BitIndex = 6 });
            Assert.Equal(0x67, Next(CommunicationEventType.GPIOStateChanged).GPIOState);
            CommunicationManager.Free();
            // Free brings the mold back to step 0.
            Assert.Equal(0, Next(x => x.Type == CommunicationEventType.GPIOStateChanged && x.MoldStep == 0).MoldStep);

            // The start input is brought back to 0, and that reading is waited for, before it is
            // set again for the next StartProcess.
            SetInputs(0);
            Next(x => x.Type == CommunicationEventType.GPIOStateChanged && (x.GPIOState & 1) == 0);
            SetInputs(1);
            Next(CommunicationEventType.StartProcess);
            CommunicationManager.Send(Result(role));
            // A pass moves the mold to step 2 and counts a pass; 0x51 is Start plus bits 4 and 6,
            // with bit 5 from the reject no longer set.
            state = Next(x => x.MoldStep == 2);
            Assert.Equal(0x51, state.GPIOState);
            Assert.Equal(1, state.PassCount);
        }

        [Fact]
        public void StartSaysWhetherTheChannelRuns()
        {
            // Start reports true with the settings this test finds.
            Assert.True(CommunicationManager.Start());

            var taken = new TcpListener(IPAddress.Loopback, 0);
            taken.Start();
            // A port already held by another listener stops the TCP channel from starting, and
            // Start then returns false.
            CommunicationManager.Settings.CommunicationMethod = CMPCommunicationMethod.TCP;
            CommunicationManager.Settings.TcpPort = ((IPEndPoint)taken.LocalEndpoint).Port;
            Assert.False(CommunicationManager.Start());
            taken.Stop();
        }
    }
}
