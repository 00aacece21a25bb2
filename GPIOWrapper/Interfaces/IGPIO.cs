/*
 * Contract for a chip-specific GPIO backend: Init opens it and sets IsOpen, then raw address
 * access and per-port state and value writes follow.
 */
namespace GPIOWrapper.Interfaces
{
    using GPIOWrapper.Enums;

    public interface IGPIO
    {
        bool Init();
        void Stop();
        GPIOPort ActivePort { get; }

        bool IsOpen { get; }

        int Read(int address);
        void Write(int address, int value);

        void WritePortState(GPIOPort port, int state);

        int ReadPortInputValue(GPIOPort port);

        void WritePortValue(GPIOPort port, int value);
    }
}
