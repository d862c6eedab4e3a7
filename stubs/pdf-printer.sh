#!/usr/bin/env bash
# Stand-in for the station's printer: a cups-pdf printer made the default, so that a page
# printed by the program lands as a PDF in $HOME/PDF. Needs root; run it before the tests.
set -euo pipefail
if ! command -v cupsd >/dev/null || [ ! -e /usr/lib/cups/backend/cups-pdf ]; then
	apt-get install -y -qq cups printer-driver-cups-pdf >/dev/null
fi
lpstat -r | grep -q "is running" || /usr/sbin/cupsd
for i in $(seq 1 20); do lpstat -r | grep -q "is running" && break; sleep 0.5; done
lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_noopt.ppd -E
lpoptions -d PDF >/dev/null
