# Sourced by test.sh and start.sh: the environment that the code needs under Mono here
# (../shared/DESIGN.md section 2).
root="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$root/stubs/win32${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
[ -d "$root/stubs/wpf/bin" ] && export MONO_PATH="$root/stubs/wpf/bin${MONO_PATH:+:$MONO_PATH}"
export PATH="$root/stubs/schtasks/bin:$PATH"
export LocalAppData="${LocalAppData:-${XDG_DATA_HOME:-$HOME/.local/share}}"
mkdir -p "$LocalAppData"
if [ -z "${DISPLAY:-}" ]; then
	export DISPLAY=:97
	if [ ! -S /tmp/.X11-unix/X97 ]; then
		Xvfb :97 -screen 0 1280x1024x24 >/dev/null 2>&1 &
		sleep 1
	fi
fi
