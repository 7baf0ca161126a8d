<?xml version="1.0" encoding="utf-8"?>
<!-- PrintCP: the summary of several domestic orders (cp = "1") and their settlement (vp = "1") from /root/prikaz/header, prostredky, spoluces, prubeh, /root/suma/row and /root/doklady/doklad -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes" />
  <xsl:decimal-format name="cz" decimal-separator="," grouping-separator="&#160;" />

  <xsl:param name="cp" />
  <xsl:param name="vp" />
  <xsl:param name="upraveno" />
  <xsl:param name="break" />
  <xsl:param name="number" />

  <xsl:variable name="h" select="/root/prikaz/header[1]" />
  <xsl:variable name="s" select="/root/suma/row[1]" />
  <!-- the accountant's part only with upraveno = "1", otherwise blank cells -->
  <xsl:variable name="d" select="/root/doklady/doklad[1][$upraveno = '1']" />

  <xsl:template match="/">
    <html>
      <head>
        <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
        <title>Souhrnný cestovní příkaz</title>
        <style type="text/css">
          body { font-family: Arial, sans-serif; font-size: 10pt; }
          h1 { font-size: 14pt; margin: 0 0 8px 0; }
          h2 { font-size: 11pt; margin: 6px 0; }
          table { border-collapse: collapse; width: 100%; margin-bottom: 10px; }
          th, td { border: 1px solid #000; padding: 2px 4px; vertical-align: top; }
          th { background: #eee; font-size: 9pt; font-weight: normal; text-align: left; }
          td.c { text-align: right; white-space: nowrap; }
          tr.celkem td { font-weight: bold; }
        </style>
      </head>
      <body>
        <xsl:if test="$cp = '1'">
          <div>
            <h1>SOUHRNNÝ CESTOVNÍ PŘÍKAZ č. <xsl:value-of select="$number" /></h1>
            <table>
              <tr><th>Organizace</th><td colspan="3"><b><xsl:value-of select="$h/@firma" /></b>&#160;<xsl:value-of select="$h/@firma_adresa" /></td></tr>
              <tr><th>Příjmení, jméno, titul</th><td><xsl:value-of select="$h/@jmeno" />&#160;</td><th>Osobní číslo</th><td><xsl:value-of select="$h/@oscislo" />&#160;</td></tr>
              <tr><th>Bydliště</th><td colspan="3"><xsl:value-of select="$h/@bydliste" />&#160;</td></tr>
            </table>
            <h2>Cestovní příkazy</h2>
            <table>
              <tr><th>Číslo</th><th>Počátek (datum, hodina)</th><th>Počátek – místo jednání – konec</th><th>Účel cesty</th></tr>
              <xsl:for-each select="/root/prikaz/header">
                <tr>
                  <td><xsl:value-of select="@cislo" />&#160;</td><td><xsl:value-of select="concat(@datum, ' ', @hodina)" />&#160;</td>
                  <td><xsl:value-of select="concat(@pocatek, ' – ', @jednani, ' – ', @konec)" />&#160;</td><td><xsl:value-of select="@ucel" />&#160;</td>
                </tr>
              </xsl:for-each>
            </table>
            <h2>Dopravní prostředky</h2>
            <table>
              <tr><th>Dopravní prostředek</th><th>SPZ</th></tr>
              <xsl:for-each select="/root/prikaz/prostredky/row">
                <tr><td><xsl:value-of select="@nazev" />&#160;</td><td><xsl:value-of select="@spz" />&#160;</td></tr>
              </xsl:for-each>
              <xsl:if test="not(/root/prikaz/prostredky/row)"><tr><td>&#160;</td><td>&#160;</td></tr></xsl:if>
            </table>
            <h2>Spolucestující</h2>
            <table>
              <xsl:for-each select="/root/prikaz/spoluces/row">
                <tr><td><xsl:value-of select="@jmeno" />&#160;</td></tr>
              </xsl:for-each>
              <xsl:if test="not(/root/prikaz/spoluces/row)"><tr><td>&#160;</td></tr></xsl:if>
            </table>
          </div>
        </xsl:if>
        <xsl:if test="$vp = '1'">
          <div>
            <xsl:if test="$break = 'always'"><xsl:attribute name="style">page-break-before:always</xsl:attribute></xsl:if>
            <h1>SOUHRNNÉ VYÚČTOVÁNÍ PRACOVNÍCH CEST č. <xsl:value-of select="$number" /></h1>
            <table>
              <tr>
                <th>Datum</th><th>Odjezd (místo, hodina)</th><th>Příjezd (místo, hodina)</th><th>Dopr. prostředek</th><th>km</th>
                <th>Náhrada za vozidlo</th><th>Jízdné</th><th>Stravné</th><th>Nocležné</th><th>Vedlejší výdaje</th><th>Celkem</th>
              </tr>
              <xsl:for-each select="/root/prikaz/prubeh/row">
                <tr>
                  <td><xsl:value-of select="@datum" />&#160;</td><td><xsl:value-of select="concat(@odkud, ' ', @odjezd)" />&#160;</td><td><xsl:value-of select="concat(@kam, ' ', @prijezd)" />&#160;</td>
                  <td><xsl:value-of select="@prostredek" />&#160;</td><td class="c"><xsl:value-of select="@km" />&#160;</td><td class="c"><xsl:apply-templates select="@nahrada" />&#160;</td>
                  <td class="c"><xsl:apply-templates select="@jizdne" />&#160;</td><td class="c"><xsl:apply-templates select="@stravne" />&#160;</td>
                  <td class="c"><xsl:apply-templates select="@noclezne" />&#160;</td><td class="c"><xsl:apply-templates select="@vydaje" />&#160;</td>
                  <td class="c"><xsl:apply-templates select="@celkem" />&#160;</td>
                </tr>
              </xsl:for-each>
              <tr class="celkem">
                <td colspan="4">Celkem</td>
                <td class="c"><xsl:value-of select="$s/@km" />&#160;</td>
                <td class="c"><xsl:apply-templates select="$s/@nahrada" /><xsl:if test="string($s/@nahrada_ph) != ''"> + <xsl:apply-templates select="$s/@nahrada_ph" /></xsl:if>&#160;</td>
                <td class="c"><xsl:apply-templates select="$s/@jizdne" />&#160;</td>
                <td class="c"><xsl:apply-templates select="$s/@stravne" />&#160;</td>
                <td class="c"><xsl:apply-templates select="$s/@noclezne" />&#160;</td>
                <td class="c"><xsl:apply-templates select="$s/@vydaje" />&#160;</td>
                <td class="c"><xsl:apply-templates select="$s/@celkem" />&#160;</td>
              </tr>
            </table>
            <table style="width: 50%">
              <tr><th>Náhrada celkem</th><td class="c"><xsl:apply-templates select="$s/@celkem" />&#160;</td></tr>
              <tr><th>Záloha</th><td class="c"><xsl:apply-templates select="$s/@zaloha" />&#160;</td></tr>
              <tr><th>Zaokrouhlení</th><td class="c"><xsl:apply-templates select="$s/@zaokrouhleni" />&#160;</td></tr>
              <tr class="celkem"><th>Doplatek – přeplatek</th><td class="c"><xsl:apply-templates select="$s/@doplatek" />&#160;</td></tr>
              <tr><th>Slovy:</th><td><xsl:value-of select="$s/@slovy" />&#160;</td></tr>
            </table>
            <table>
              <tr><th>Upraveno:</th><td class="c"><xsl:apply-templates select="$d/@upraveno" />&#160;</td><th>Výdajový – příjmový doklad č.</th><td><xsl:value-of select="$d/@cislo" />&#160;</td></tr>
              <tr><th>Slovy:</th><td colspan="3"><xsl:value-of select="$d/@slovy" />&#160;</td></tr>
            </table>
            <table>
              <tr><th>&#160;</th><th>Jméno</th><th>Datum</th><th>Podpis</th></tr>
              <tr><th>Vyúčtoval</th><td><xsl:value-of select="$h/@vyuctoval" />&#160;</td><td><xsl:value-of select="$h/@vyuctovaldne" />&#160;</td><td>&#160;</td></tr>
              <tr><th>Upravil</th><td><xsl:value-of select="$h/@upravil" />&#160;</td><td><xsl:value-of select="$h/@upravildne" />&#160;</td><td>&#160;</td></tr>
              <tr><th>Schválil</th><td><xsl:value-of select="$h/@vyuctovanischvalil" />&#160;</td><td><xsl:value-of select="$h/@vyuctovanischvalildne" />&#160;</td><td>&#160;</td></tr>
              <tr><th>Vyplatil</th><td><xsl:value-of select="$h/@vyplatil" />&#160;</td><td><xsl:value-of select="$h/@vyplatildne" />&#160;</td><td>&#160;</td></tr>
              <tr><th>Doplatek přijal</th><td><xsl:value-of select="$h/@doplatekprijal" />&#160;</td><td><xsl:value-of select="$h/@doplatekprijaldne" />&#160;</td><td>&#160;</td></tr>
              <tr><th>Doplatek vyplatil</th><td><xsl:value-of select="$h/@doplatekvyplatil" />&#160;</td><td><xsl:value-of select="$h/@doplatekvyplatildne" />&#160;</td><td>&#160;</td></tr>
            </table>
          </div>
        </xsl:if>
      </body>
    </html>
  </xsl:template>

  <!-- an amount attribute (apply-templates on @x) -->
  <xsl:template match="@*">
    <xsl:call-template name="castka" />
  </xsl:template>

  <!-- an amount: empty -> nothing, Czech text (with a comma, or not a number) as is, a SQL number as 1234,50 -->
  <xsl:template name="castka">
    <xsl:param name="v" select="." />
    <xsl:choose>
      <xsl:when test="string($v) = ''" />
      <xsl:when test="contains($v, ',') or string(number($v)) = 'NaN'"><xsl:value-of select="$v" /></xsl:when>
      <xsl:otherwise><xsl:value-of select="format-number($v, '0,00', 'cz')" /></xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
