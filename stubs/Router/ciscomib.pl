# Stand-in for a Cisco router's and CallManager's own SNMP objects, run inside snmpd (perl do) for
# .1.3.6.1.4.1.9.9: CISCO-RTTMON-MIB (IP SLA rows, responder flag, support flag, latest jitter figures)
# and the CISCO-CCM-MIB / CISCO-CCME-MIB counters. Every object lives in the JSON state file $ENV{ROUTER_STATE},
# {"dotted oid": [type, value]}, type integer|counter|gauge|timeticks|octet (value hex): figures are read from it,
# rows that SETs make are written to it.
use NetSNMP::OID;
use NetSNMP::ASN qw(:all);
use NetSNMP::agent qw(:all);
use NetSNMP::default_store qw(:all);
use JSON::PP;
use Time::HiRes;

# the handler reads SET values as text: octet strings in hex, time ticks as plain numbers
netsnmp_ds_set_int(NETSNMP_DS_LIBRARY_ID, NETSNMP_DS_LIB_STRING_OUTPUT_FORMAT, 3);
netsnmp_ds_set_boolean(NETSNMP_DS_LIBRARY_ID, NETSNMP_DS_LIB_NUMERIC_TIMETICKS, 1);

my %types = (integer => ASN_INTEGER, counter => ASN_COUNTER, gauge => ASN_GAUGE, timeticks => ASN_TIMETICKS, octet => ASN_OCTET_STR);
my %names = reverse %types;
my $rtt = '1.3.6.1.4.1.9.9.42.1';

sub key { pack('w*', split(/\./, $_[0])) }

# the file is read again only when a test or a run has written it
my ($state, $stamp) = ({}, '');

sub load
{
	my @s = Time::HiRes::stat($ENV{ROUTER_STATE});
	return $state if "@s[7, 9]" eq $stamp || !open(my $f, '<', $ENV{ROUTER_STATE});
	local $/;
	($state, $stamp) = (decode_json(<$f>), "@s[7, 9]");
	return $state;
}

sub save
{
	open(my $f, '>', "$ENV{ROUTER_STATE}.tmp") or die;
	print $f JSON::PP->new->canonical->pretty->encode($_[0]);
	close($f);
	rename("$ENV{ROUTER_STATE}.tmp", $ENV{ROUTER_STATE});
	$stamp = join(' ', (Time::HiRes::stat($ENV{ROUTER_STATE}))[7, 9]);
}

sub answer
{
	my ($r, $oid, $v) = @_;
	$r->setOID(new NetSNMP::OID($oid)) if $oid ne join('.', $r->getOID()->to_array());
	$r->setValue($types{$v->[0]}, $v->[0] eq 'octet' ? pack('H*', $v->[1]) : $v->[1]);
}

sub handler
{
	my ($handler, $reginfo, $info, $requests) = @_;
	my $mode = $info->getMode();
	load();
	for (my $r = $requests; $r; $r = $r->next())
	{
		my $oid = join('.', $r->getOID()->to_array());
		if ($mode == MODE_GET)
		{
			answer($r, $oid, $state->{$oid}) if $state->{$oid};
		}
		elsif ($mode == MODE_GETNEXT)
		{
			my ($next, $k, $min) = ('', key($oid));
			for (keys %$state)
			{
				my $key = key($_);
				($next, $min) = ($_, $key) if $key gt $k && (!$next || $key lt $min);
			}
			answer($r, $next, $state->{$next}) if $next;
		}
		elsif ($mode == MODE_SET_RESERVE1)
		{
			# rows of the rttMon control, echo and schedule tables and the responder flag take SETs
			$r->setError($info, SNMP_ERR_NOTWRITABLE) unless $oid =~ /^\Q$rtt\E\.(2\.|1\.13\.0$)/;
			$r->setError($info, SNMP_ERR_WRONGTYPE) unless $names{$r->getType()};
		}
		elsif ($mode == MODE_SET_COMMIT)
		{
			my ($type, $value) = ($names{$r->getType()}, $r->getValue());
			$type eq 'octet' ? $value =~ s/[^0-9A-F]//g : ($value += 0);
			if ($oid =~ /^\Q$rtt\E\.2\.1\.1\.9\.(\d+)$/ && $value == 6)
			{
				# destroy: the row leaves every rttMon table (control, echo, schedule, statistics)
				my $n = $1;
				delete @$state{grep { /^\Q$rtt\E\.[2-9]\..*\.$n$/ } keys %$state};
			}
			else
			{
				# createAndGo makes the row active at once
				$value = 1 if $oid =~ /^\Q$rtt\E\.2\.1\.1\.9\./ && $value == 4;
				$state->{$oid} = [$type, $value];
			}
			save($state);
		}
	}
}

$agent->register('ciscomib', '.1.3.6.1.4.1.9.9', \&handler);
