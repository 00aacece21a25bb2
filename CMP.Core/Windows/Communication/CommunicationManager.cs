/*
 * Connects the program to one external controller, chosen by Settings.CommunicationMethod:
 * line-based text commands over TCP on the loopback address, or input and output bits on a GPIO
 * port. Incoming commands and input changes become CommunicationEventArgs raised through
 * CommunicationHandler. Results and mode changes go back through Send and Free, as text lines to
 * every TCP client and as output bits written to the port. The busy flag gates new starts, and one
 * lock serialises client writes, output changes and port access.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CMP.Core.Windows.Communication.Enums;
using CMP.Core.Windows.Communication.Events;
using CMP.Core.Windows.Communication.Interfaces;
using CMP.Core.Windows.Communication.Models;
using CMP.Core.Windows.Enums;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Helpers;
using CMP.Core.Windows.Models;
using GPIOWrapper.Enums;
using GPIOWrapper.Events;
using GPIOWrapper.Models;

namespace CMP.Core.Windows.Communication
{
    /// <summary>
    /// The channel to the robot (TCP on 127.0.0.1) or the moulding machine (GPIO). CommunicationHandler is raised on
    /// the channel's thread.
    /// </summary>
    public static class CommunicationManager
    {
        /// <summary>
        /// Bits 0 to 2 are inputs read from the port; bits 3 to 7 are outputs that this class sets.
        /// </summary>
        private const int StartBit = 0, RobotModeBit = 1, AlarmBit = 2, IRLedBit = 3, PassBit = 4, RejectBit = 5, StandbyBit = 6, MaintenanceBit = 7;

        /// <summary>
        /// Guards the clients, every writer, outputs, moldStep, the counters, and the port reads
        /// and writes.
        /// </summary>
        private static readonly object sync = new object();
        private static CommunicationSettings settings;
        /// <summary>
        /// Set while the comparison window compares (from the IR LED on until Free) or by ExternalBusy; a command that
        /// no window takes leaves it free.
        /// </summary>
        private static bool busy;

        /// <summary>
        /// Null when stopped; each accept thread runs only while this field still holds its own
        /// listener.
        /// </summary>
        private static TcpListener listener;
        private static readonly Dictionary<TcpClient, StreamWriter> clients = new Dictionary<TcpClient, StreamWriter>();

        private static GPIOController gpio;
        /// <summary>
        /// outputs is the bit mask written to the port. moldStep is 1 after a GPIO start, 2 after a
        /// pass, 3 after a reject and 0 after Free.
        /// </summary>
        private static int outputs, moldStep, passCount, rejectCount;

        public static event EventHandler<CommunicationEventArgs> CommunicationHandler;

        /// <summary>
        /// Stored as JSON under SettingOption.CMP_COMMUNICATION_SETTINGS.
        /// </summary>
        public static CommunicationSettings Settings
        {
            // The settings are loaded once on first use, falling back to a default
            // CommunicationSettings; the setter only replaces the cached value and stores nothing.
            get => settings ?? (settings = AppSettingsHelper.Get(SettingOption.CMP_COMMUNICATION_SETTINGS,
                new CommunicationSettings().ToJson()).FromJson<CommunicationSettings>());
            set => settings = value;
        }

        /// <summary>
        /// Starts the configured channel: true when it runs (None: true).
        /// </summary>
        public static bool Start()
        {
            // Stop runs first, so calling Start again replaces the running channel instead of
            // adding a second one.
            Stop();
            busy = false;
            switch (Settings.CommunicationMethod)
            {
                case CMPCommunicationMethod.TCP:
                    return StartTcp();
                case CMPCommunicationMethod.GPIO:
                    return StartGPIO();
                default:
                    return true;
            }
        }

        public static void Stop()
        {
            // Clearing the field before stopping lets the accept loop see that its listener is no
            // longer current, and Stop makes its pending AcceptTcpClient throw so it returns.
            var l = listener;
            listener = null;
            l?.Stop();
            lock (sync)
            {
                // Closing the clients ends their read loops; because the dictionary is then
                // cleared, those threads raise no disconnect event.
                foreach (var client in clients.Keys)
                    client.Close();
                clients.Clear();
            }

            var g = gpio;
            gpio = null;
            if (g != null)
            {
                g.BitChanged -= Gpio_BitChanged;
                g.Stop();
            }
        }

        /// <summary>
        /// Clears busy (TCP: sends READY; GPIO: MoldStep back to 0).
        /// </summary>
        public static void Free()
        {
            busy = false;
            // Both calls run whatever the method: with no TCP clients the line goes nowhere, and
            // without GPIO ApplyOutputs does nothing.
            WriteLine("READY");
            ApplyOutputs(() => moldStep = 0);
        }

        public static void ExternalBusy()
        {
            busy = true;
        }

        public static void Send(ISendData data)
        {
            switch (data)
            {
                case ComparisonSendData d:
                    // The line is "RESULT 2 OK", or "RESULT 2 ERROR" followed by the hex error
                    // bytes; Trim drops the trailing space when there are no bytes.
                    WriteLine($"RESULT {d.Role.Number} " + (d.IsError ? ("ERROR " + ErrorBytes(d)).Trim() : "OK"));
                    ApplyOutputs(() =>
                    {
                        // Pass and reject are always set as opposites, and the counters change
                        // only while GPIO runs.
                        SetOutput(PassBit, !d.IsError);
                        SetOutput(RejectBit, d.IsError);
                        if (d.IsError)
                            rejectCount++;
                        else
                            passCount++;
                        moldStep = d.IsError ? 3 : 2;
                    });
                    break;
                case IRLedSendData d:
                    // Turning the IR LED on sets busy; turning it off leaves busy as it was.
                    busy |= d.Enable;
                    SendMode("IRLED", IRLedBit, d.Enable);
                    break;
                case StandbySendData d:
                    SendMode("STANDBY", StandbyBit, d.StandbyMode);
                    break;
                case MaintenanceModeSendData d:
                    SendMode("MAINTENANCE", MaintenanceBit, d.MaintenanceMode);
                    break;
                case ToggleBitSendData d:
                    // Reports the state the bit is toggled to, which is the opposite of the
                    // current one.
                    WriteLine($"BIT {d.BitIndex} " + OnOff(!d.IsCurrentStateOn));
                    // Only output bits 3 to 7 are flipped on the port: a BitIndex of 4 XORs the
                    // outputs with 16.
                    if (d.BitIndex >= IRLedBit && d.BitIndex <= MaintenanceBit)
                        ApplyOutputs(() => outputs ^= 1 << d.BitIndex);
                    break;
            }
        }

        #region TCP

        private static bool StartTcp()
        {
            var l = new TcpListener(IPAddress.Loopback, Settings.TcpPort);
            try
            {
                l.Start();
            }
            catch (SocketException)
            {
                // A port that cannot be bound, for example one already in use, gives false and
                // keeps nothing.
                return false;
            }
            listener = l;
            new Thread(() => Accept(l)) { IsBackground = true, Name = "TCP accept" }.Start();
            return true;
        }

        private static void Accept(TcpListener l)
        {
            while (listener == l)
            {
                TcpClient client;
                try
                {
                    client = l.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                // Writes UTF-8 without a byte order mark, and AutoFlush sends each line at once.
                var writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
                lock (sync)
                    clients.Add(client, writer);
                new Thread(() => Receive(client, writer)) { IsBackground = true, Name = "TCP client" }.Start();
            }
        }

        private static void Receive(TcpClient client, StreamWriter writer)
        {
            // The endpoint name is read up front so the disconnect message can still use it after
            // Close.
            string name = client.Client.RemoteEndPoint.ToString();
            Raise(new CommunicationEventArgs() { Type = CommunicationEventType.Status, Message = $"Robot connected: {name}" });
            try
            {
                var reader = new StreamReader(client.GetStream(), Encoding.UTF8);
                string line;
                // ReadLine returns null when the robot closes the connection; a read error ends
                // the loop the same way through the empty catch.
                while ((line = reader.ReadLine()) != null)
                {
                    string reply = Command(line.Trim());
                    // Replies are written under sync so they never interleave with lines broadcast
                    // by WriteLine.
                    if (reply != null)
                        lock (sync)
                            writer.WriteLine(reply);
                }
            }
            catch (Exception)
            {
            }

            bool stopping;
            // Remove fails only when Stop has already cleared the dictionary, and in that case no
            // disconnect is reported.
            lock (sync)
                stopping = !clients.Remove(client);
            client.Close();
            if (!stopping)
                Raise(new CommunicationEventArgs() { Type = CommunicationEventType.Status, Message = $"Robot disconnected: {name}" });
        }

        /// <summary>
        /// Raises the command's event; returns the reply to the sender, or null for none.
        /// </summary>
        private static string Command(string line)
        {
            // The first word, upper-cased, is the command and the trimmed rest is its argument:
            // "compare 3" gives COMPARE and "3", and "open plan a" keeps "plan a".
            int space = line.IndexOf(' ');
            string command = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
            string argument = space < 0 ? "" : line.Substring(space + 1).Trim();

            // EXIT and OPEN are raised even while busy and get no reply; EXIT with an argument, or
            // OPEN without one, falls through to UNKNOWN.
            if (command == "EXIT" && argument == "")
            {
                Raise(new CommunicationEventArgs() { Type = CommunicationEventType.ExitProgram });
                return null;
            }
            if (command == "OPEN" && argument != "")
            {
                Raise(new CommunicationEventArgs() { Type = CommunicationEventType.OpenFile, FileName = argument });
                return null;
            }

            CommunicationEventType type;
            if (command == "COMPARE")
                type = CommunicationEventType.Compare;
            else if (command == "START")
                type = CommunicationEventType.StartProcess;
            else if (command == "TRAIN")
                type = CommunicationEventType.TrainProcess;
            else
                return "UNKNOWN";
            // A missing or non-numeric argument, or a number that no comparison role has, answers
            // UNKNOWN before busy is checked.
            if (!int.TryParse(argument, out int number) || FindRole(number) == null)
                return "UNKNOWN";
            if (busy)
                return "BUSY";
            // An accepted command gets no reply line here and does not set busy itself.
            Raise(new CommunicationEventArgs() { Type = type, Role = FindRole(number) });
            return null;
        }

        /// <summary>
        /// Writes the line to every TCP client.
        /// </summary>
        private static void WriteLine(string line)
        {
            lock (sync)
            {
                foreach (var writer in clients.Values)
                {
                    try
                    {
                        writer.WriteLine(line);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Shape number k is bit (k - 1) % 8 of byte (k - 1) / 8; the bytes cover every shape of the role's scenes.
        /// </summary>
        private static string ErrorBytes(ComparisonSendData data)
        {
            var numbers = data.ErrorShapes.Select(x => x.ShapeNumber).ToList();
            // count is the highest shape number in the role's scenes or among the error shapes, or
            // 0 when there are none.
            int count = data.CameraScenes.SelectMany(x => x.Value.Shapes).Select(x => x.Number).Concat(numbers)
                .DefaultIfEmpty(0).Max();
            // There is one bit per shape number, rounded up to whole bytes; zero shapes give no
            // bytes and so an empty string.
            var bytes = new byte[(count + 7) / 8];
            // For example, shapes 1 to 10 with errors on 1 and 10 give bytes 0x01 and 0x02,
            // written "0102"; numbers of 0 or less are ignored.
            foreach (int k in numbers.Where(x => x > 0))
                bytes[(k - 1) / 8] |= (byte)(1 << ((k - 1) % 8));
            return string.Concat(bytes.Select(x => x.ToString("X2")));
        }

        #endregion

        #region GPIO

        private static bool StartGPIO()
        {
            var g = new GPIOController();
            if (!g.Start())
                return false;
            // Outputs and counters restart from zero each time GPIO starts.
            outputs = moldStep = passCount = rejectCount = 0;
            // The port state is written before the first output value, and that value turns every
            // output off.
            g.GPIO.WritePortState(g.GPIO.ActivePort, 0xF8);
            g.GPIO.WritePortValue(g.GPIO.ActivePort, outputs);
            g.BitChanged += Gpio_BitChanged;
            gpio = g;
            Raise(GPIOState(g));
            return true;
        }

        /// <summary>
        /// BitChanged comes for every changed bit of the port, outputs included; only the inputs 0-2 count.
        /// </summary>
        private static void Gpio_BitChanged(object sender, GPIOEventArgs e)
        {
            // Bit changes above AlarmBit, which include the port's own outputs, are ignored.
            if ((int)e.Bit > AlarmBit)
                return;
            // Only the Start input going HIGH while not busy starts a cycle; any other input
            // change, Start while busy included, just reports the port state.
            bool start = (int)e.Bit == StartBit && e.Value == GPIOBitValue.HIGH && !busy;
            if (start)
            {
                // Pass and reject are cleared and moldStep is set to 1 before the start is raised;
                // the role is null when no role has the configured number.
                ApplyOutputs(() =>
                {
                    SetOutput(PassBit, false);
                    SetOutput(RejectBit, false);
                    moldStep = 1;
                });
                Raise(new CommunicationEventArgs()
                {
                    Type = CommunicationEventType.StartProcess,
                    Role = FindRole(Settings.MoldOverGPIOSettings.CompareRoleNumber)
                });
            }
            else
                Raise(GPIOState((GPIOController)sender));
        }

        private static void SendMode(string name, int bit, bool on)
        {
            WriteLine(name + " " + OnOff(on));
            ApplyOutputs(() => SetOutput(bit, on));
        }

        private static void SetOutput(int bit, bool on)
        {
            // Sets or clears one bit: outputs of 0 with bit 4 turned on gives 16, and clearing it
            // again gives 0.
            outputs = on ? outputs | (1 << bit) : outputs & ~(1 << bit);
        }

        /// <summary>
        /// GPIO only: changes the outputs or counts under the lock, writes the outputs and raises GPIOStateChanged.
        /// </summary>
        private static void ApplyOutputs(Action change)
        {
            // Without a running GPIO port the change is not applied at all, so the counters and
            // moldStep stay unchanged over TCP.
            var g = gpio;
            if (g == null)
                return;
            lock (sync)
            {
                change();
                g.GPIO.WritePortValue(g.GPIO.ActivePort, outputs);
            }
            // The event is raised after the lock is released; GPIOState reads the port under its
            // own lock.
            Raise(GPIOState(g));
        }

        private static CommunicationEventArgs GPIOState(GPIOController g)
        {
            lock (sync)
            {
                // The whole port is read, so the Reject, Standby and MaintenanceMode flags come
                // from the output bits as the port reports them.
                int port = g.GPIO.ReadPortInputValue(g.GPIO.ActivePort);
                bool Bit(int bit) => (port & (1 << bit)) != 0;
                return new CommunicationEventArgs()
                {
                    Type = CommunicationEventType.GPIOStateChanged,
                    GPIOState = (byte)port,
                    RobotMode = Bit(RobotModeBit),
                    Alarm = Bit(AlarmBit),
                    Reject = Bit(RejectBit),
                    Standby = Bit(StandbyBit),
                    MaintenanceMode = Bit(MaintenanceBit),
                    MoldStep = moldStep,
                    PassCount = passCount,
                    RejectCount = rejectCount
                };
            }
        }

        #endregion

        private static CMPRole FindRole(int number)
        {
            // Returns the first role with that number, or null when there is none.
            return Session.Session.Content.ComparisonRoles.FirstOrDefault(x => x.Number == number);
        }

        private static string OnOff(bool on) => on ? "ON" : "OFF";

        private static void Raise(CommunicationEventArgs e)
        {
            // Handlers run on the raising thread (accept, client, GPIO or caller) with a null
            // sender.
            CommunicationHandler?.Invoke(null, e);
        }
    }
}
