#!/bin/sh
# Stand-in for the board SDK's command console (norbetra_ioctl_apl.bat), which is not part of this project.
# It records that it was opened, in norbetra_ioctl_apl.log in the folder it was started in, and ends.
echo "$(date '+%Y-%m-%d %H:%M:%S') norbetra_ioctl_apl: command console stand-in opened" >> norbetra_ioctl_apl.log
