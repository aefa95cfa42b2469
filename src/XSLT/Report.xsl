<?xml version="1.0" encoding="utf-8"?>
<!-- Turns the CheckResult XML of Business.ExportXMLResult into one HTML page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes" />

  <xsl:template match="/CheckResult">
    <html>
      <head>
        <title>Installed Files Check Result</title>
      </head>
      <body>
        <h1>Installed Files Check Result</h1>
        <p>Check time: <xsl:value-of select="CheckTime" /></p>
        <p>Check root path: <xsl:value-of select="RootPath" /></p>
        <pre><xsl:value-of select="GeneralResult" /></pre>
        <h2>Missing File:</h2>
        <ul>
          <xsl:for-each select="MissingFiles/MissingFile">
            <li><xsl:value-of select="." /></li>
          </xsl:for-each>
        </ul>
        <h2>Old File:</h2>
        <table>
          <xsl:for-each select="OldFiles/OldFile">
            <tr>
              <td><xsl:value-of select="ModifyTime" /></td>
              <td><xsl:value-of select="FilePath" /></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
