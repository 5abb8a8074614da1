#!/bin/sh
# Printer stand-in (no printer is on these machines): the audit program's report compiler (050 AjReport) lays its pages
# out through System.Drawing.Printing, which under Mono needs an installed printer. This sets up a CUPS queue, StandIn,
# on the plain A4 PPD beside this script, printing into /dev/null, and makes it the default printer. Nothing is done
# when a default printer is set already; cupsd is started only when none runs, a running one is left alone.
# Needs Debian's cups-daemon and cups-client; run as root: sh stubs/Printer/setup-printer.sh
set -eu
export LC_ALL=C

if ! lpstat -r 2>/dev/null | grep -qx "scheduler is running"; then
  cupsd
  tries=0
  until lpstat -r 2>/dev/null | grep -qx "scheduler is running"; do
    tries=$((tries + 1))
    if [ "$tries" -gt 30 ]; then echo "setup-printer: cupsd does not answer" >&2; exit 1; fi
    sleep 1
  done
fi

if ! lpstat -d 2>/dev/null | grep -q "^system default destination:"; then
  lpadmin -p StandIn -E -v file:///dev/null -P "$(dirname "$0")/StandIn.ppd"
  lpadmin -d StandIn
fi
lpstat -d
