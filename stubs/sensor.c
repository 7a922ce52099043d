/*
 * Stand-in for the sensor: a Modbus RTU slave on one end of a virtual serial line (a socat pty
 * pair), answering as the shipped products describe. Nothing is canned: the tables come from the
 * command line and from writes.
 *
 *   sensor -l LINE -p PEER -a ADDR -b BAUD -B BROADCAST -A ADDRREG -R BAUDREG -c CODES [T REG=VALUE]...
 *
 * LINE is the sensor's end of the pair; PEER is the program's end, whose line settings (baud rate,
 * 8 data bits, no parity, 1 stop bit) must match the sensor's, as on a real line, or the frame is
 * not understood. ADDR is the slave address (decimal), BROADCAST the product's broadcast address
 * (hex). ADDRREG and BAUDREG (hex) are the holding registers that hold the address and the baud
 * rate's code; CODES maps codes to baud rates ("1:2400,2:4800,3:9600"). A write to either register
 * takes effect after the reply. Each T REG=VALUE (T: c coil, d discrete input, h holding register,
 * i input register; REG hex, VALUE decimal) defines a point; reading or writing any other gives
 * exception 02, an unknown function exception 01.
 */
#include <poll.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <fcntl.h>
#include <termios.h>
#include <unistd.h>

enum { COIL, DISCRETE, HOLDING, INPUT };
static unsigned short table[4][65536];
static unsigned char defined[4][65536];
static int codes[16][2], ncodes, addr, baud, broadcast, addrReg = -1, baudReg = -1, peer = -1;

static unsigned short crc16(const unsigned char *b, int n)
{
    unsigned short crc = 0xFFFF;
    for (int i = 0; i < n; i++)
    {
        crc ^= b[i];
        for (int k = 0; k < 8; k++)
            crc = (crc & 1) ? (crc >> 1) ^ 0xA001 : crc >> 1;
    }
    return crc;
}

static int peerMatches(void)
{
    static const int speeds[][2] = { { B1200, 1200 }, { B2400, 2400 }, { B4800, 4800 }, { B9600, 9600 },
        { B19200, 19200 }, { B38400, 38400 }, { B57600, 57600 }, { B115200, 115200 } };
    struct termios t;
    if (peer < 0)
        return 1;
    if (tcgetattr(peer, &t) != 0 || (t.c_cflag & (CSIZE | PARENB | CSTOPB)) != CS8)
        return 0;
    for (unsigned i = 0; i < sizeof speeds / sizeof speeds[0]; i++)
        if ((int)cfgetospeed(&t) == speeds[i][0])
            return speeds[i][1] == baud;
    return 0;
}

/* The code of a baud rate (column 0) or the baud rate of a code (column 1); 0 if none. */
static int lookup(int column, int value)
{
    for (int i = 0; i < ncodes; i++)
        if (codes[i][1 - column] == value)
            return codes[i][column];
    return 0;
}

static int allDefined(int t, int start, int count)
{
    for (int i = 0; i < count; i++)
        if (start + i > 0xFFFF || !defined[t][start + i])
            return 0;
    return 1;
}

static void put(int fd, unsigned char *out, int n)
{
    unsigned short crc = crc16(out, n);
    out[n] = crc & 0xFF;
    out[n + 1] = crc >> 8;
    if (write(fd, out, n + 2) != n + 2)
        perror("write");
}

/* Fills out with the reply's address, function and data; gives its length, or an exception code
 * as a negative number. */
static int answer(const unsigned char *in, int n, unsigned char *out)
{
    int fc = in[1], start = in[2] << 8 | in[3], count = in[4] << 8 | in[5], t;
    memcpy(out, in, 6);
    switch (fc)
    {
    case 1: case 2:
        t = fc == 1 ? COIL : DISCRETE;
        if (count < 1 || count > 2000)
            return -3;
        if (!allDefined(t, start, count))
            return -2;
        out[2] = (count + 7) / 8;
        memset(out + 3, 0, out[2]);
        for (int i = 0; i < count; i++)
            if (table[t][start + i])
                out[3 + i / 8] |= 1 << (i % 8);
        return 3 + out[2];
    case 3: case 4:
        t = fc == 3 ? HOLDING : INPUT;
        if (count < 1 || count > 125)
            return -3;
        if (!allDefined(t, start, count))
            return -2;
        out[2] = count * 2;
        for (int i = 0; i < count; i++)
        {
            out[3 + 2 * i] = table[t][start + i] >> 8;
            out[4 + 2 * i] = table[t][start + i] & 0xFF;
        }
        return 3 + out[2];
    case 5: case 6:
        t = fc == 5 ? COIL : HOLDING;
        if (fc == 5 && count != 0xFF00 && count != 0)
            return -3;
        if (!allDefined(t, start, 1))
            return -2;
        if (t == HOLDING && start == baudReg && !lookup(1, count))
            return -3;
        table[t][start] = fc == 5 ? count != 0 : count;
        return 6;
    case 15: case 16:
        t = fc == 15 ? COIL : HOLDING;
        if (n < 7 || count < 1 || in[6] != (fc == 15 ? (count + 7) / 8 : count * 2) || n != 7 + in[6])
            return -3;
        if (!allDefined(t, start, count))
            return -2;
        if (t == HOLDING && baudReg >= start && baudReg < start + count && !lookup(1, in[7 + 2 * (baudReg - start)] << 8 | in[8 + 2 * (baudReg - start)]))
            return -3;
        for (int i = 0; i < count; i++)
            table[t][start + i] = fc == 15 ? (in[7 + i / 8] >> (i % 8)) & 1 : in[7 + 2 * i] << 8 | in[8 + 2 * i];
        return 6;
    default:
        return -1;
    }
}

static void handle(int fd, const unsigned char *in, int n)
{
    unsigned char out[300];
    int len;
    if (n < 4 || crc16(in, n - 2) != (in[n - 2] | in[n - 1] << 8) || (in[0] != addr && in[0] != broadcast)
        || !peerMatches())
        return;
    len = answer(in, n - 2, out);
    if (len < 0)
    {
        out[1] = in[1] | 0x80;
        out[2] = -len;
        len = 3;
    }
    put(fd, out, len);
    /* The address and the baud rate change once the reply is out, as on the device. */
    if (addrReg >= 0)
        addr = table[HOLDING][addrReg];
    if (baudReg >= 0)
        baud = lookup(1, table[HOLDING][baudReg]);
}

/* The length a request's first bytes announce, or 0 while it can't be told yet. */
static int expected(const unsigned char *b, int n)
{
    if (n < 2)
        return 0;
    if (b[1] >= 1 && b[1] <= 6)
        return 8;
    if ((b[1] == 15 || b[1] == 16) && n >= 7)
        return 9 + b[6];
    return 0;
}

int main(int argc, char **argv)
{
    const char *line = NULL;
    char *codeText = NULL;
    int opt, fd, n = 0;
    unsigned char buf[600];
    while ((opt = getopt(argc, argv, "l:p:a:b:B:A:R:c:")) != -1)
    {
        switch (opt)
        {
        case 'l': line = optarg; break;
        case 'p': peer = open(optarg, O_RDWR | O_NOCTTY | O_NONBLOCK); break;
        case 'a': addr = atoi(optarg); break;
        case 'b': baud = atoi(optarg); break;
        case 'B': broadcast = (int)strtol(optarg, NULL, 16); break;
        case 'A': addrReg = (int)strtol(optarg, NULL, 16); break;
        case 'R': baudReg = (int)strtol(optarg, NULL, 16); break;
        case 'c': codeText = optarg; break;
        default: return 2;
        }
    }
    for (char *c = codeText ? strtok(codeText, ",") : NULL; c && ncodes < 16; c = strtok(NULL, ","), ncodes++)
        sscanf(c, "%d:%d", &codes[ncodes][0], &codes[ncodes][1]);
    for (; optind < argc; optind++)
    {
        const char *kinds = "cdhi", *k = strchr(kinds, argv[optind][0]);
        unsigned reg, value;
        if (!k || sscanf(argv[optind] + 1, "%x=%u", &reg, &value) != 2 || reg > 0xFFFF)
            return 2;
        table[k - kinds][reg] = value;
        defined[k - kinds][reg] = 1;
    }
    if (addrReg >= 0)
    {
        table[HOLDING][addrReg] = addr;
        defined[HOLDING][addrReg] = 1;
    }
    if (baudReg >= 0)
    {
        if (!lookup(0, baud))
            return 2;
        table[HOLDING][baudReg] = lookup(0, baud);
        defined[HOLDING][baudReg] = 1;
    }
    if (!line || (fd = open(line, O_RDWR | O_NOCTTY)) < 0)
    {
        perror("sensor: line");
        return 1;
    }
    for (;;)
    {
        struct pollfd p = { fd, POLLIN, 0 };
        int ready = poll(&p, 1, 100), got, want;
        if (ready > 0)
        {
            got = read(fd, buf + n, sizeof buf - n);
            if (got <= 0)
                return 0;
            n += got;
        }
        else if (n > 0)
        {
            /* A frame whose length can't be told ends with the silence after it. */
            handle(fd, buf, n);
            n = 0;
        }
        while ((want = expected(buf, n)) > 0 && n >= want)
        {
            handle(fd, buf, want);
            memmove(buf, buf + want, n - want);
            n -= want;
        }
        if (n == sizeof buf)
            n = 0;
    }
}
