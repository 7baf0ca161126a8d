<?xml version="1.0" encoding="utf-8"?>
<!-- PrintCP: a foreign travel order (cp = "1") and its settlement (vp = "1") from /root/prikaz/header, zalohy, vyuctovani, prubeh, suma, soucty and /root/doklady/doklad -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes" />
  <xsl:decimal-format name="cz" decimal-separator="," grouping-separator="&#160;" />

  <xsl:param name="cp" />
  <xsl:param name="vp" />
  <xsl:param name="upraveno" />
  <xsl:param name="break" />

  <xsl:variable name="h" select="/root/prikaz/header[1]" />
  <xsl:template match="/">
    <html>
      <head>
        <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
        <title>Cestovní příkaz</title>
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
            <h1>CESTOVNÍ PŘÍKAZ K ZAHRANIČNÍ PRACOVNÍ CESTĚ č. <xsl:value-of select="$h/@cislo" /></h1>
            <table>
              <tr><th>Organizace</th><td colspan="3"><b><xsl:value-of select="$h/@firma" /></b>&#160;<xsl:value-of select="$h/@firma_adresa" /></td></tr>
              <tr><th>Příjmení, jméno, titul</th><td><xsl:value-of select="$h/@jmeno" />&#160;</td><th>Osobní číslo</th><td><xsl:value-of select="$h/@oscislo" />&#160;</td></tr>
              <tr><th>Bydliště</th><td colspan="3"><xsl:value-of select="$h/@bydliste" />&#160;</td></tr>
              <tr><th>Počátek cesty (místo, datum, hodina)</th><td colspan="3"><xsl:value-of select="concat($h/@pocatek, ' ', $h/@datum, ' ', $h/@hodina)" />&#160;</td></tr>
              <tr><th>Místo jednání</th><td colspan="3"><xsl:value-of select="$h/@jednani" />&#160;</td></tr>
              <tr><th>Cílová země</th><td colspan="3"><xsl:value-of select="$h/@zeme" />&#160;</td></tr>
              <tr><th>Účel cesty</th><td colspan="3"><xsl:value-of select="$h/@ucel" />&#160;</td></tr>
              <tr><th>Konec cesty (místo, datum)</th><td colspan="3"><xsl:value-of select="concat($h/@konec, ' ', $h/@datumkonec)" />&#160;</td></tr>
              <tr><th>Spolucestující</th><td colspan="3"><xsl:value-of select="$h/@spolucestujici" />&#160;</td></tr>
              <tr><th>Určený dopravní prostředek</th><td colspan="3"><xsl:value-of select="concat($h/@prostredek, ' ', $h/@vozidlo, ' ', $h/@spz)" />&#160;</td></tr>
              <tr><th>Předpokládaná částka výdajů / Záloha</th><td class="c"><xsl:apply-templates select="$h/@zaloha" />&#160;</td><th>Výdajový doklad č.</th><td><xsl:value-of select="$h/@vpdoklad" />&#160;</td></tr>
              <tr><th>Stravné</th><td colspan="3"><xsl:value-of select="$h/@stravne" />&#160;</td></tr>
              <tr><th>Stravné ve výši % základní sazby</th><td><xsl:value-of select="$h/@stravneproc" />&#160;</td><th>Kapesné %</th><td><xsl:value-of select="$h/@kapesne" />&#160;</td></tr>
              <tr><th>Povolil</th><td><xsl:value-of select="$h/@povolil" />&#160;</td><th>Dne</th><td><xsl:value-of select="$h/@povolildne" />&#160;</td></tr>
              <tr><th>Zpráva o výsledku cesty podána dne</th><td colspan="3"><xsl:value-of select="$h/@zprava" />&#160;</td></tr>
              <tr><th>Schválil</th><td><xsl:value-of select="$h/@schvalil" />&#160;</td><th>Dne</th><td><xsl:value-of select="$h/@schvalildne" />&#160;</td></tr>
              <tr><th>Poznámka</th><td colspan="3"><xsl:value-of select="$h/@poznamka" />&#160;</td></tr>
            </table>
            <h2>Zálohy</h2>
            <table>
              <tr><th>Datum</th><th>Částka</th><th>Měna</th><th>Kurz</th><th>za</th><th>Kč</th><th>Způsob</th><th>Druh</th><th>Účel</th><th>Doklad</th></tr>
              <xsl:for-each select="/root/prikaz/zalohy/row">
                <tr>
                  <td><xsl:value-of select="@datum" />&#160;</td><td class="c"><xsl:apply-templates select="@castka" />&#160;</td><td><xsl:value-of select="@mena" />&#160;</td>
                  <td class="c"><xsl:value-of select="@kurs" />&#160;</td><td><xsl:value-of select="@zakolik" />&#160;</td><td class="c"><xsl:apply-templates select="@kc" />&#160;</td>
                  <td><xsl:value-of select="@zpusob" />&#160;</td><td><xsl:value-of select="@druh" />&#160;</td><td><xsl:value-of select="@ucel" />&#160;</td><td><xsl:value-of select="@doklad" />&#160;</td>
                </tr>
              </xsl:for-each>
            </table>
          </div>
        </xsl:if>
        <xsl:if test="$vp = '1'">
          <div>
            <xsl:if test="$break = 'always'"><xsl:attribute name="style">page-break-before:always</xsl:attribute></xsl:if>
            <h1>VYÚČTOVÁNÍ ZAHRANIČNÍ PRACOVNÍ CESTY</h1>
            <table>
              <tr>
                <th>Datum</th><th>Odjezd</th><th>Příjezd</th><th>Země</th><th>Dopr. prostředek</th><th>km</th><th>Náhrada</th>
                <th>PHM</th><th>Stravné</th><th>Kapesné</th><th>Jízdné</th><th>Nocležné</th><th>Vedlejší výdaje</th><th>Ze zisku</th>
              </tr>
              <xsl:for-each select="/root/prikaz/prubeh/row">
                <tr>
                  <td><xsl:value-of select="@datum" />&#160;</td><td><xsl:value-of select="concat(@odkud, ' ', @odjezd)" />&#160;</td><td><xsl:value-of select="concat(@kam, ' ', @prijezd)" />&#160;</td>
                  <td><xsl:value-of select="@zeme" />&#160;</td><td><xsl:value-of select="@prostredek" />&#160;</td><td class="c"><xsl:value-of select="@km" />&#160;</td>
                  <td class="c"><xsl:apply-templates select="@nahrada" />&#160;</td><td class="c"><xsl:apply-templates select="@ph" />&#160;</td>
                  <td class="c"><xsl:apply-templates select="@stravne" />&#160;</td><td class="c"><xsl:apply-templates select="@kapesne" />&#160;</td>
                  <td class="c"><xsl:apply-templates select="@jizdne" />&#160;</td><td class="c"><xsl:apply-templates select="@noclezne" />&#160;</td>
                  <td class="c"><xsl:apply-templates select="@vydaje" />&#160;</td><td class="c"><xsl:apply-templates select="@vydajezisk" />&#160;</td>
                </tr>
              </xsl:for-each>
              <tr class="celkem"><td colspan="5">Celkem km</td><td class="c"><xsl:value-of select="/root/prikaz/suma/row/@km" />&#160;</td><td colspan="8">&#160;</td></tr>
            </table>
            <h2>Součty podle měn</h2>
            <table>
              <tr><th>Měna</th><th>Náhrada</th><th>PHM</th><th>Jízdné</th><th>Stravné</th><th>Kapesné</th><th>Nocležné</th><th>Výdaje</th><th>Ze zisku</th><th>Celkem</th></tr>
              <xsl:for-each select="/root/prikaz/soucty/soucet">
                <tr>
                  <td><xsl:value-of select="@zkratka" />&#160;</td><td class="c"><xsl:apply-templates select="@nahrada" />&#160;</td><td class="c"><xsl:apply-templates select="@ph" />&#160;</td>
                  <td class="c"><xsl:apply-templates select="@jizdne" />&#160;</td><td class="c"><xsl:apply-templates select="@stravne" />&#160;</td>
                  <td class="c"><xsl:apply-templates select="@kapesne" />&#160;</td><td class="c"><xsl:apply-templates select="@noclezne" />&#160;</td>
                  <td class="c"><xsl:apply-templates select="@vydaje" />&#160;</td><td class="c"><xsl:apply-templates select="@vydajezisk" />&#160;</td>
                  <td class="c"><xsl:apply-templates select="@celkem" />&#160;</td>
                </tr>
              </xsl:for-each>
            </table>
            <h2>Vyúčtování záloh</h2>
            <table>
              <tr><th>Měna</th><th>Předem</th><th>Za cestu</th><th>Náklady</th><th>Záloha</th><th>Rozdíl doplatek</th><th>Přepočteno</th><th>Po přepočtu</th><th>Upraveno</th></tr>
              <xsl:for-each select="/root/prikaz/vyuctovani/row">
                <tr>
                  <td><xsl:value-of select="@zkratka" />&#160;</td><td class="c"><xsl:apply-templates select="@celkemmimo" />&#160;</td><td class="c"><xsl:apply-templates select="@celkemprubeh" />&#160;</td>
                  <td class="c"><xsl:apply-templates select="@naklady" />&#160;</td><td class="c"><xsl:apply-templates select="@zaloha" />&#160;</td>
                  <td class="c"><xsl:apply-templates select="@doplatek" />&#160;</td><td class="c"><xsl:apply-templates select="@prepocteno" />&#160;</td>
                  <td class="c"><xsl:apply-templates select="@poprepoctu" />&#160;</td><td class="c"><xsl:apply-templates select="@upraveno" />&#160;</td>
                </tr>
              </xsl:for-each>
            </table>
            <!-- one block per doklad (per currency), one blank block when there is none; the values only with upraveno = "1" -->
            <xsl:for-each select="/root/doklady/doklad | /root[not(doklady/doklad)]">
              <xsl:variable name="d" select="self::doklad[$upraveno = '1']" />
              <table>
                <tr><th>Upraveno</th><td class="c"><xsl:apply-templates select="$d/@upraveno" />&#160;</td><th>Doklad č.</th><td><xsl:value-of select="$d/@cislo" />&#160;</td></tr>
                <tr><th>Náklady</th><td class="c"><xsl:apply-templates select="$d/@naklady" />&#160;</td><th>Záloha</th><td class="c"><xsl:apply-templates select="$d/@zaloha" />&#160;</td></tr>
                <tr><th>Slovy</th><td colspan="3"><xsl:value-of select="$d/@slovy" />&#160;</td></tr>
              </table>
            </xsl:for-each>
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
