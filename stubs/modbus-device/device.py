#!/usr/bin/python3
"""Modbus device stand-in for trying and testing the tool: a slave on Debian's python3-pymodbus.

    device.py MODE TARGET [BAUD]

MODE is tcp, udp, rtu-tcp or ascii-tcp (TARGET a port on 127.0.0.1), or rtu or ascii (TARGET a
serial device such as /dev/ttyUSB1; 8 data bits, no parity, one stop bit, BAUD default 9600).
It answers any slave id. Starting values, at addresses 0 to 199:
coil n is on when n % 3 == 0, discrete input n when n % 2 == 1,
holding register n holds 100 + n, input register n holds 1000 + n.
"""
import sys

from pymodbus.datastore import (ModbusSequentialDataBlock, ModbusServerContext,
                                ModbusSlaveContext)
from pymodbus.server import StartSerialServer, StartTcpServer, StartUdpServer
from pymodbus.transaction import (ModbusAsciiFramer, ModbusRtuFramer,
                                  ModbusSocketFramer)

SIZE = 200


def context():
    slave = ModbusSlaveContext(
        co=ModbusSequentialDataBlock(0, [n % 3 == 0 for n in range(SIZE)]),
        di=ModbusSequentialDataBlock(0, [n % 2 == 1 for n in range(SIZE)]),
        hr=ModbusSequentialDataBlock(0, [100 + n for n in range(SIZE)]),
        ir=ModbusSequentialDataBlock(0, [1000 + n for n in range(SIZE)]),
        zero_mode=True)
    return ModbusServerContext(slaves=slave, single=True)


def main(mode, target, baud="9600"):
    framer = {"tcp": ModbusSocketFramer, "udp": ModbusSocketFramer,
              "rtu-tcp": ModbusRtuFramer, "ascii-tcp": ModbusAsciiFramer,
              "rtu": ModbusRtuFramer, "ascii": ModbusAsciiFramer}[mode]
    if mode in ("rtu", "ascii"):
        StartSerialServer(context=context(), framer=framer, port=target, baudrate=int(baud),
                          bytesize=8, parity="N", stopbits=1)
    elif mode == "udp":
        StartUdpServer(context=context(), framer=framer, address=("127.0.0.1", int(target)))
    else:
        StartTcpServer(context=context(), framer=framer, address=("127.0.0.1", int(target)),
                       allow_reuse_address=True)


if __name__ == "__main__":
    main(*sys.argv[1:])
