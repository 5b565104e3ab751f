#!/usr/bin/env python3
"""Stand-in for the GSM/GPRS modem (a device), for running and testing the program here.

Usage: modem.py LINK [--silent]
Opens a pseudo-terminal, links LINK (say /dev/ttyUSB0) to its slave side and answers the AT
commands that Ser1 sends until it is stopped; the link is removed on exit. The settings written
are kept for the run and reported on the matching query. With --silent it reads and answers
nothing, as a modem that is off.
"""
import os
import pty
import re
import signal
import sys
import tty

# Settings whose value is a list of [TAG]=value pairs, with their tags.
TAGGED = {'SETGPRS': ('APN', 'UN', 'PWD'), 'SETTCPDATA': ('SERV_IP', 'SERV_PORT'),
          'PINGCHK': ('PING_IP', 'PING_FREQ', 'PING_ERRL'), 'EMTYPE': ('TYPE', 'PROT'),
          'TZ': ('M', 'S')}
settings = {'NETWORK': '23001', 'SETPORT': '9600,8N1,NONE', 'DATAWD': '600', 'LOGSEND': 'OFF',
            'SETGPRS': {'APN': 'internet', 'UN': 'user', 'PWD': 'pass'},
            'SETTCPDATA': {'SERV_IP': '0.0.0.0', 'SERV_PORT': '5000'},
            'PINGCHK': {'PING_IP': 'localhost', 'PING_FREQ': '30', 'PING_ERRL': '3'},
            'EMTYPE': {'TYPE': 'NONE', 'PROT': 'NONE'}, 'TZ': {'M': '0', 'S': '0'}}
ppp_open = False


def report(name):
    value = settings[name]
    if name in TAGGED:
        # The GPRS settings are reported with their tags marked as strings.
        mark = '>STR<' if name == 'SETGPRS' else ''
        value = ','.join('[%s%s]=%s' % (tag, mark, value[tag]) for tag in TAGGED[name])
    return '@%s: %s' % (name, value)


def store(name, value):
    """Keeps a written setting; False when it is malformed."""
    if name in TAGGED:
        pairs = re.findall(r'\[(\w+)\]=([^,]*)', value)
        if not pairs or ','.join('[%s]=%s' % p for p in pairs) != value:
            return False
        if any(tag not in TAGGED[name] for tag, _ in pairs):
            return False
        settings[name].update(pairs)
        return True
    if value == '' or (name == 'LOGSEND' and value not in ('ON', 'OFF')):
        return False
    settings[name] = value
    return True


def answer(cmd):
    """The answer lines for one command, or None where the modem says ERROR."""
    global ppp_open
    if cmd == 'AT' or cmd.startswith('AT#CONF='):
        return []
    if cmd == 'AT+CREG?':
        return ['+CREG: 0,1']
    if cmd == 'AT#DIR':
        return ['  131072  2026-12-01 10:00  M2M_ENG.BIN']
    if cmd == 'AT^MONI=1':
        return ['Cell  chann  rs  dBm', '23001  62  27  -67 dBm']
    if cmd == 'AT^MONP=1':
        return ['Cell  chann  rs  dBm', '23001  70  22  -81 dBm', '23001  83  15  -93 dBm']
    if cmd in ('AT#PPPOPEN', 'AT#PPPCLOSE'):
        ppp_open = cmd == 'AT#PPPOPEN'
        return []
    if cmd == 'AT#IPADDR':
        return ['10.64.12.7'] if ppp_open else None
    m = re.fullmatch(r'AT@(\w+)(\?|=(.*))', cmd)
    if not m or m.group(1) not in settings:
        return None
    if m.group(2) == '?':
        return [report(m.group(1))]
    return [] if store(m.group(1), m.group(3)) else None


def reply(cmd):
    lines = answer(cmd)
    text = cmd + '\r\r\n'
    if lines is None:
        return text + 'ERROR\r\n'
    if lines:
        text += ''.join(line + '\r\n' for line in lines) + '\r\n'
    return text + 'OK\r\n'


def main():
    link = sys.argv[1]
    silent = '--silent' in sys.argv[2:]
    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.islink(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    line = b''
    try:
        while True:
            data = os.read(master, 256)
            if silent:
                continue
            for byte in data:
                if byte == 13:
                    os.write(master, reply(line.decode('latin-1')).encode('latin-1'))
                    line = b''
                elif byte not in (10, 27):
                    line += bytes([byte])
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(link)


if __name__ == '__main__':
    main()
