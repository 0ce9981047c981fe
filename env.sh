# Sourced by test.sh and start.sh: the environment that the code needs under Mono here
# (../shared/DESIGN.md section 2).
root="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$root/stubs/win32${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
[ -d "$root/stubs/wpf/bin" ] && export MONO_PATH="$root/stubs/wpf/bin${MONO_PATH:+:$MONO_PATH}"
export PATH="$root/stubs/schtasks/bin:$PATH"
export LocalAppData="${LocalAppData:-${XDG_DATA_HOME:-$HOME/.local/share}}"
mkdir -p "$LocalAppData"
# A display that accepts connections, else :97, started when it has no server (a left-over
# socket is none), else any free display.
x_up() { python3 -c "import socket,sys; socket.socket(socket.AF_UNIX).connect('/tmp/.X11-unix/X'+sys.argv[1])" "$1" 2>/dev/null; }
x_start() {
	local f; f="$(mktemp)"
	Xvfb "$@" -displayfd 3 -screen 0 1280x1024x24 3>"$f" >/dev/null 2>&1 &
	for _ in $(seq 100); do [ -s "$f" ] && break; kill -0 $! 2>/dev/null || break; sleep 0.1; done
	[ -s "$f" ] && export DISPLAY=":$(cat "$f")"
}
d="${DISPLAY:-}"; d="${d%%.*}"
if [ -z "$d" ] || ! x_up "${d#:}"; then
	export DISPLAY=:97
	x_up 97 || x_start :97 || x_start
fi
