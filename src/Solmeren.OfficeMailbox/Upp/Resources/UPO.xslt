<?xml version="1.0" encoding="utf-8"?>
<!-- The UPO (urzędowe poświadczenie odbioru) as HTML: a heading and one row for every value it holds, the signature left out. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/">
    <html>
      <head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"/><title>Urzędowe poświadczenie odbioru</title></head>
      <body>
        <h1>Urzędowe poświadczenie odbioru</h1>
        <table border="1">
          <xsl:for-each select="//*[not(*)][normalize-space(.) != ''][not(ancestor-or-self::*[local-name() = 'Signature'])]">
            <tr>
              <td><xsl:value-of select="local-name()"/></td>
              <td><xsl:value-of select="."/></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
