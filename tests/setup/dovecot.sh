#!/usr/bin/env bash
# Starts a Dovecot of the project's own for the IMAP and POP3 tests: IMAP on 127.0.0.1:10143,
# POP3 on 127.0.0.1:10110, plain login without TLS, one user "minevan" with password "minevan"
# whose maildir is /var/tmp/minevan-mail/minevan. Run as root; a running instance is restarted.
set -e
dir=/etc/dovecot-minevan
mkdir -p $dir /var/tmp/minevan-mail /run/dovecot-minevan
chown nobody:nogroup /var/tmp/minevan-mail
echo "minevan:{PLAIN}minevan:65534:65534::/var/tmp/minevan-mail/minevan" > $dir/users
cat > $dir/dovecot.conf <<CONF
base_dir = /run/dovecot-minevan
protocols = imap pop3
listen = 127.0.0.1
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain login
first_valid_uid = 100
last_valid_uid = 0
first_valid_gid = 0
mail_location = maildir:~/Maildir
pop3_uidl_format = %08Xu%08Xv
log_path = /var/tmp/minevan-mail/dovecot.log
passdb {
  driver = passwd-file
  args = $dir/users
}
userdb {
  driver = passwd-file
  args = $dir/users
}
service imap-login {
  inet_listener imap {
    port = 10143
  }
  inet_listener imaps {
    port = 0
  }
}
service pop3-login {
  inet_listener pop3 {
    port = 10110
  }
  inet_listener pop3s {
    port = 0
  }
}
service stats {
  unix_listener stats-reader {
    mode = 0666
  }
  unix_listener stats-writer {
    mode = 0666
  }
}
CONF
if [ -f /run/dovecot-minevan/master.pid ] && kill -0 "$(cat /run/dovecot-minevan/master.pid)" 2>/dev/null; then
    doveadm -c $dir/dovecot.conf stop || kill "$(cat /run/dovecot-minevan/master.pid)"
    for i in $(seq 50); do kill -0 "$(cat /run/dovecot-minevan/master.pid 2>/dev/null)" 2>/dev/null || break; sleep 0.1; done
fi
dovecot -c $dir/dovecot.conf </dev/null >/dev/null 2>&1
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/10143) 2>/dev/null && break; sleep 0.1; done
