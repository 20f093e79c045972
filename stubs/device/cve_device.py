#!/usr/bin/env python3
"""Stand-in for the CVe Monitor counting device on a serial port (9600 8N1).

Owns a pseudo-terminal whose slave end is linked as /dev/ttyUSB<n>, where Mono's
SerialPort.GetPortNames finds it, and answers the program's commands from the data it holds
in a JSON state file (device ID, firmware, battery level, 127-char custom block, sessions).
Protocol as the program parses it: CR while LOCKED -> "PASSWORD:" prompt; the password line
unlocks and answers the menu. Unlocked: a command letter is echoed, the CR that follows is
echoed as CR LF and the command runs: v version, d device ID + battery, b custom block,
s session dump (CSV rows of the session matrix, then silence), c write custom block, l lock.
The password is the string literal SendPassword holds in the program's source, read at start.
Usage: cve_device.py [--port /dev/ttyUSB9] [--state stubs/device/state.json] [--blank]
"""
import argparse, datetime, json, os, re, signal, sys, tty

HERE = os.path.dirname(os.path.abspath(__file__))
SOURCE = os.path.join(HERE, '..', '..', 'src', 'VisualStudio2010CVeOnDemand', 'CVeOnDemandMainForm.4.cs')
# Custom block layout 1.7.0: (width, default value), right-aligned and space-padded, 118 chars.
FIELDS = [(15, 'PRG-2201'), (10, 'T4711'), (20, 'Housing Cover'), (2, '85'), (4, '30'),
          (30, 'Acme Plastics'), (6, '250000'), (6, '100000'), (8, '12000'), (1, '0'), (8, '0'), (8, '0')]
MENU = ('CVe Monitor\r\n v  Firmware version\r\n d  Device ID and battery\r\n b  Read custom block\r\n'
        ' c  Write custom block\r\n s  Session Dump\r\n l  Lock\r\n>')


def checksum(text):
    """Fletcher checksum of CustomChecksum (EncrpytionFilter.cs) over len(text) // 2 words."""
    s1 = s2 = 0xFFFF
    words = [(ord(text[i + 1]) & 0xFF) << 8 | (ord(text[i]) & 0xFF) for i in range(0, len(text) - 1, 2)]
    for i in range(0, len(words), 360):
        for w in words[i:i + 360]:
            s1 += w
            s2 += s1
        s1, s2 = (s1 & 0xFFFF) + (s1 >> 16), (s2 & 0xFFFF) + (s2 >> 16)
    s1, s2 = (s1 & 0xFFFF) + (s1 >> 16), (s2 & 0xFFFF) + (s2 >> 16)
    return (s2 << 16 | s1) & 0xFFFFFFFF


def default_state():
    raw = ''.join(v.rjust(w) for w, v in FIELDS)
    data = raw.replace('!', '!21').replace('Q', '!51').replace('q', '!71').ljust(119)[:119]
    start = datetime.date.today() - datetime.timedelta(days=42)
    sessions = [[(start + datetime.timedelta(days=i)).isoformat(), 1400 + (i * 337) % 900, 28 + i % 5]
                for i in range(42)]
    return {'device_id': 'M0001234', 'firmware': '1.7.0', 'battery': 87,
            'block': data + '%08X' % checksum(data[:118]), 'sessions': sessions}


def session_dump(st):
    """The session matrix as CSV rows: 3 header rows, then one row per session (newest 402)."""
    total, data = 0, []
    for date, cycles, cycle_time in st['sessions']:
        total += cycles
        data.append([date, str(cycles), str(total), str(cycle_time)])
    rows = [['DeviceID', st['device_id'], 'Firmware', st['firmware']],
            ['TotalCycles', str(total), 'Sessions', str(len(st['sessions']))],
            ['Date', 'Cycles', 'TotalCycles', 'CycleTime']] + data[-402:]
    return ''.join(','.join(r) + '\r\n' for r in rows)


def main():
    ap = argparse.ArgumentParser(description='CVe Monitor device stand-in on a pseudo-terminal')
    ap.add_argument('--port', default='/dev/ttyUSB9')
    ap.add_argument('--state', default=os.path.join(HERE, 'state.json'))
    ap.add_argument('--blank', action='store_true', help='start with a blank (all-space) custom block')
    args = ap.parse_args()
    password = re.search(r'devicePassword\s*=\s*"([^"]*)"', open(SOURCE, encoding='utf-8-sig').read()).group(1)
    st = json.load(open(args.state)) if os.path.exists(args.state) else default_state()
    if args.blank:
        st['block'] = ' ' * 127

    def save():
        with open(args.state, 'w') as f:
            json.dump(st, f, indent=1)
    save()

    master, slave = os.openpty()          # the slave stays open here, so the program may open/close it freely
    tty.setraw(slave)
    if os.path.islink(args.port):
        os.unlink(args.port)
    os.symlink(os.ttyname(slave), args.port)
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    print('device %s on %s -> %s (state %s)' % (st['device_id'], args.port, os.ttyname(slave), args.state), flush=True)

    def send(text):
        data = text.encode('latin-1')
        while data:
            data = data[os.write(master, data):]

    locked, line, cmd, custom = True, '', None, None
    try:
        while True:
            for ch in os.read(master, 4096).decode('latin-1'):
                if ch in '\0\n':
                    continue
                if custom is not None:                      # after "CUSTOM>": data until CR
                    if ch != '\r':
                        custom += ch
                        continue
                    st['block'] = custom[:127].ljust(127)
                    save()
                    custom = None
                    print('custom block saved', flush=True)
                    send('\r\nCustom value saved\r\n>')
                elif locked:                                # no echo while locked
                    if ch != '\r':
                        line += ch
                        continue
                    if line == password:
                        locked = False
                        print('unlocked', flush=True)
                        send('\r\n' + MENU)
                    else:
                        send('\r\nPASSWORD: ')
                    line = ''
                elif ch != '\r':                            # command letter: echo it
                    cmd = ch
                    send(ch)
                else:                                       # CR: echo CR LF, then run the command
                    print('command %r' % cmd, flush=True)
                    send('\r\n')
                    if cmd == 'v':
                        send('Version: %s\r\n>' % st['firmware'])
                    elif cmd == 'd':
                        send('DeviceID: %s\r\nBattery Level: %d\r\n>' % (st['device_id'], st['battery']))
                    elif cmd == 'b':
                        send(st['block'] + '\r\n>')
                    elif cmd == 's':
                        send(session_dump(st))
                    elif cmd == 'c':
                        custom = ''
                        send('CUSTOM>')
                    elif cmd == 'l':
                        locked = True
                        send('Locked\r\n')
                    else:
                        send(MENU)
                    cmd = None
    except KeyboardInterrupt:
        pass
    finally:
        if os.path.islink(args.port):
            os.unlink(args.port)


if __name__ == '__main__':
    main()
