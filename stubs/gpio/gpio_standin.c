/*
 * Stand-in for the board's Super I/O GPIO device and its two vendor drivers, ITEioRW.dll (ITE chip) and
 * Fintek.dll (Fintek chip), on machines that have neither. Mono maps both DLL names to this one library
 * (GPIOWrapper.dll.config). It simulates:
 *  - ITE: the index/data pair at 0x2E/0x2F (GPIO_STANDIN_ITE_ADDR may move it, e.g. to 0x4E, or set 0 for no
 *    ITE chip), chip ID 0x8786 at 0x20/0x21, LDN 7 with GPIO base 0x0A00 at 0x62/0x63, the 0xC0+n and 200+n
 *    registers, and the port data at base + n (direction bits of register 200+n: 1 = output). Ports where
 *    nothing answers read 0. GPIO_STANDIN_ITE_OPEN=0 makes the driver refuse to open (as without admin rights).
 *  - Fintek: chip ID 0x1010; port n: output enable 0x80 + 0x10*n, output value +1, pin status +2.
 * Output bits read back as written; input bits come from the file named by GPIO_STANDIN_INPUTS (a decimal
 * byte), read on every port read. Build: gcc -shared -fPIC -o libgpio_standin.so gpio_standin.c
 */
#include <stdio.h>
#include <stdlib.h>

static unsigned char ite_config[16][256] = { [7] = { [0x62] = 0x0A, [0x63] = 0x00 } };   /* registers per logical device */
static int ite_index, ite_ldn;
static unsigned char ite_data[16];          /* output values written at base + n */
static unsigned char fintek_regs[512];

static int inputs(void)
{
    const char *path = getenv("GPIO_STANDIN_INPUTS");
    FILE *f = path ? fopen(path, "r") : NULL;
    int value = 0;
    if (f)
    {
        if (fscanf(f, "%d", &value) != 1) value = 0;
        fclose(f);
    }
    return value & 0xFF;
}

/* Pins set as outputs show the written value, the others the input file. */
static int pins(int output_enable, int output_value)
{
    return (output_value & output_enable) | (inputs() & ~output_enable & 0xFF);
}

static int ite_addr(void)
{
    const char *addr = getenv("GPIO_STANDIN_ITE_ADDR");
    return addr ? (int)strtol(addr, NULL, 0) : 0x2E;
}

int ITEDrvopen(void)
{
    const char *open = getenv("GPIO_STANDIN_ITE_OPEN");
    return !open || atoi(open) != 0;
}

void WriteIoPortByte(int address, unsigned char value)
{
    int base = ite_addr();
    if (address == base) ite_index = value;
    else if (address == base + 1 && ite_index == 7) ite_ldn = value & 0x0F;
    else if (address == base + 1) ite_config[ite_ldn][ite_index] = value;
    else if (address >= 0x0A00 && address < 0x0A10) ite_data[address - 0x0A00] = value;
}

unsigned char ReadIoPortByte(int address)
{
    int base = ite_addr();
    if (address == base + 1)
    {
        if (ite_index == 0x20) return 0x87;
        if (ite_index == 0x21) return 0x86;
        if (ite_index == 7) return ite_ldn;
        return ite_config[ite_ldn][ite_index];
    }
    if (address >= 0x0A00 && address < 0x0A10)
    {
        int n = address - 0x0A00;
        return pins(ite_config[7][200 + n], ite_data[n]);
    }
    return 0;
}

int GetNowICID(unsigned int *icid)
{
    *icid = 0x1010;
    return 1;
}

int GPIO_LPC_W(int address, int value)
{
    fintek_regs[address & 0x1FF] = value;
    return 1;
}

int GPIO_LPC_R(int address, int *value)
{
    address &= 0x1FF;
    if (address >= 0x80 && (address & 0x0F) == 2) *value = pins(fintek_regs[address - 2], fintek_regs[address - 1]);
    else *value = fintek_regs[address];
    return 1;
}
