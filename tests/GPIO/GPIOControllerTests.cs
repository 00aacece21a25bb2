/*
 * Drives GPIOController against a chip stub: the temp file named by GPIO_STANDIN_INPUTS holds its
 * input pins, and GPIO_STANDIN_ITE_ADDR and GPIO_STANDIN_ITE_OPEN set where the ITE chip answers
 * and whether its driver opens. Each test stores the chip type under SOFTWARE\GPIOSettings in the
 * current user's registry and starts the controller. It then writes a port's state and value and
 * checks what reads back or which events fire as the input pins change. The constructor resets the
 * variables and inputs before every test. Dispose stops the controller, clears the stored type and
 * deletes the input file, so nothing carries into the next test.
 */
using GPIOWrapper.Events;
using GPIOWrapper.Helpers;
using GPIOWrapper.Models;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.GPIO
{
    /// <summary>
    /// Runs GPIOController against the chip stand-in (stubs/gpio). The tests share the registry, the stand-in's
    /// environment variables and its registers, so they run one at a time in one collection.
    /// </summary>
    [Collection("GPIO")]
    public class GPIOControllerTests : IDisposable
    {
        /// <summary>
        /// A fresh temp file per test instance, since xUnit builds a new instance for each test;
        /// SetInputs overwrites its text with the pins as a decimal number.
        /// </summary>
        private readonly string inputs = Path.GetTempFileName();

        private readonly GPIOController controller = new GPIOController();

        public GPIOControllerTests()
        {
            Environment.SetEnvironmentVariable("GPIO_STANDIN_INPUTS", inputs);
            // Cleared so that an address or a driver refusal set by an earlier test does not carry
            // over into this one.
            Environment.SetEnvironmentVariable("GPIO_STANDIN_ITE_ADDR", null);
            Environment.SetEnvironmentVariable("GPIO_STANDIN_ITE_OPEN", null);
            SetInputs(0);
        }

        public void Dispose()
        {
            controller.Stop();
            // Removes the stored IC_Type, so the next test starts with no remembered chip unless
            // it stores one itself.
            SystemHelper.ClearGPIOSettings();
            File.Delete(inputs);
        }

        private void SetInputs(int value) => File.WriteAllText(inputs, value.ToString());

        private static void StoreType(string value) => Registry.CurrentUser.CreateSubKey(@"SOFTWARE\GPIOSettings").SetValue("IC_Type", value);

        private static object StoredType() => Registry.CurrentUser.OpenSubKey(@"SOFTWARE\GPIOSettings")?.GetValue("IC_Type");

        [Fact]
        public void ChipTypeIsAskedOnceThenRemembered()
        {
            // With no stored type, Start must ask for it through the "GPIO type" dialog.
            SystemHelper.ClearGPIOSettings();
            int asked = 0;
            // A WinForms timer ticks on this thread's message loop, which keeps running inside the
            // modal dialog, so the handler can pick ITE and close it; asked counts the dialogs
            // found.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "GPIO type");
                if (dialog == null) return;
                asked++;
                dialog.Controls.OfType<ComboBox>().Single().SelectedItem = GPIOWrapper.Enums.GPIOType.ITE;
                dialog.DialogResult = DialogResult.OK;
            };
            timer.Start();

            Assert.True(controller.Start());
            // ITE is kept as "2" in IC_Type, the same value the theory below stores to get
            // ITEGPIO.
            Assert.Equal("2", StoredType());
            // A second controller finds the stored type and asks nothing, so asked must stay at 1.
            var again = new GPIOController();
            Assert.True(again.Start());
            again.Stop();
            timer.Stop();

            Assert.Equal(1, asked);
            Assert.Equal("ITEGPIO", controller.GPIO.GetType().Name);
            SystemHelper.ClearGPIOSettings();
            Assert.Null(StoredType());
        }

        [Theory]
        [InlineData("2", "ITEGPIO")]
        [InlineData("1", "FintekGPIO")]
        public void OutputsReadBackWithTheStandInInputs(string storedType, string chip)
        {
            StoreType(storedType);
            Assert.True(controller.Start());
            var gpio = controller.GPIO;
            Assert.Equal(chip, gpio.GetType().Name);

            // The reads take the written value's bits where 0xF8 has ones and the inputs' bits
            // elsewhere: 0xA8 | (0xFF & 0x07) = 0xAF, then 0xA8 | (0x02 & 0x07) = 0xAA.
            gpio.WritePortState(gpio.ActivePort, 0xF8);
            gpio.WritePortValue(gpio.ActivePort, 0xA8);
            SetInputs(0xFF);
            Assert.Equal(0xAF, gpio.ReadPortInputValue(gpio.ActivePort));
            SetInputs(0x02);
            Assert.Equal(0xAA, gpio.ReadPortInputValue(gpio.ActivePort));
        }

        [Fact]
        public void InputChangeRaisesOneEventPerBit()
        {
            StoreType("2");
            var events = new List<GPIOEventArgs>();
            // The lock keeps the handler's adds and the assertions' reads of the list apart.
            controller.BitChanged += (s, e) => { lock (events) events.Add(e); };
            Assert.True(controller.Start());
            controller.GPIO.WritePortState(controller.GPIO.ActivePort, 0xF8);
            // The pauses give the controller time to see each input change before the events are
            // checked.
            Thread.Sleep(200);

            SetInputs(1);
            Thread.Sleep(300);
            lock (events) Assert.Equal("GPIO_6/Bit_0 (HIGH)", string.Join(";", events));
            // From 1 to 6 (binary 001 to 110) three bits change, giving three events in bit order:
            // bit 0 low, then bits 1 and 2 high.
            SetInputs(6);
            Thread.Sleep(300);
            lock (events) Assert.Equal("GPIO_6/Bit_0 (HIGH);GPIO_6/Bit_0 (LOW);GPIO_6/Bit_1 (HIGH);GPIO_6/Bit_2 (HIGH)", string.Join(";", events));
        }

        /// <summary>
        /// An ITE driver that refuses to open (no admin rights) gives no chip, and the next start opens it.
        /// </summary>
        [Fact]
        public void RefusedITEDriverGivesNoChipAndIsOpenedNextTime()
        {
            // As in a new process, where the driver has not been opened yet.
            typeof(GPIOController).Assembly.GetType("GPIOWrapper.Helpers.NativMethods")
                .GetField("IteDriveOpened", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            StoreType("2");
            // "0" makes the driver refuse to open, so Start fails; with the variable cleared, the
            // same controller starts.
            Environment.SetEnvironmentVariable("GPIO_STANDIN_ITE_OPEN", "0");
            Assert.False(controller.Start());
            Environment.SetEnvironmentVariable("GPIO_STANDIN_ITE_OPEN", null);
            Assert.True(controller.Start());
        }

        [Theory]
        [InlineData("0x4E", "2", "ITEGPIO")]   // ChipCheck moves to the second index/data pair
        [InlineData("0", "0", "FintekGPIO")]   // AutoDetect: no ITE chip, so Fintek
        [InlineData("0", "2", null)]           // ITE chosen but absent
        public void ChipIsFoundWhereItAnswers(string iteAddr, string storedType, string chip)
        {
            Environment.SetEnvironmentVariable("GPIO_STANDIN_ITE_ADDR", iteAddr);
            StoreType(storedType);

            // Start returns true exactly when a chip was found, and GPIO stays null when none was.
            Assert.Equal(chip != null, controller.Start());
            Assert.Equal(chip, controller.GPIO?.GetType().Name);
            if (chip == null) return;
            controller.GPIO.WritePortState(controller.GPIO.ActivePort, 0xF8);
            controller.GPIO.WritePortValue(controller.GPIO.ActivePort, 0x10);
            SetInputs(1);
            // 0x10 written under state 0xF8 and input 1 read back together as 0x11.
            Assert.Equal(0x11, controller.GPIO.ReadPortInputValue(controller.GPIO.ActivePort));
        }
    }
}
