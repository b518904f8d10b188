/*
 * Stands in for StrCmpLogicalW of Windows' shlwapi.dll, which ValteMex.Orion.Voip.Web CallPath.cs calls through
 * [DllImport("shlwapi.dll")]; Mono maps that name to this library by the dllmap in
 * ValteMex.Orion.Voip.Web.dll.config. Compares two UTF-16 strings ignoring case, with runs of
 * digits compared by their value, so "Site2" sorts before "Site10". Returns -1, 0 or 1.
 */
#include <stdint.h>
#include <wctype.h>

static int is_digit(uint16_t c)
{
	return c >= '0' && c <= '9';
}

int StrCmpLogicalW(const uint16_t *a, const uint16_t *b)
{
	while (*a && *b)
	{
		if (is_digit(*a) && is_digit(*b))
		{
			const uint16_t *end_a, *end_b;
			while (*a == '0')
				a++;
			while (*b == '0')
				b++;
			for (end_a = a; is_digit(*end_a); end_a++);
			for (end_b = b; is_digit(*end_b); end_b++);
			if (end_a - a != end_b - b)
				return end_a - a < end_b - b ? -1 : 1;
			for (; a < end_a; a++, b++)
				if (*a != *b)
					return *a < *b ? -1 : 1;
			continue;
		}
		wint_t ca = towlower(*a), cb = towlower(*b);
		if (ca != cb)
			return ca < cb ? -1 : 1;
		a++;
		b++;
	}
	return *a ? 1 : (*b ? -1 : 0);
}
