#!/usr/bin/env python3
"""Sustituto (stand-in) del servicio web de licencias SWSelrilia: NO es el servicio real.

Servidor SOAP 1.1 mínimo en esta máquina con la única operación que llama el programa,
ComprobarLicencia (espacio de nombres http://www.selrilia.example/SWSelrilia, formas de
Selrilia.Negocio/src/SWSelrilia). Siempre rechaza: responde con una Respuesta cuyo
CodigoRespusta es LicenciaNoValida, nunca OK.

Uso: python3 licencia_sw.py [puerto]   (por defecto 8731; 0 elige uno libre)
Escribe en la salida la URL a la que debe apuntar el ajuste
Selrilia.Negocio.Properties.Settings / Selrilia_Negocio_SWSelrilia_SWSelrilia.
"""
import sys
import xml.etree.ElementTree as ET
from xml.sax.saxutils import escape
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

NS = 'http://www.selrilia.example/SWSelrilia'
SOAP = 'http://schemas.xmlsoap.org/soap/envelope/'
RUTA = '/SWSelrilia.asmx'


def sobre(cuerpo):
    return ('<?xml version="1.0" encoding="utf-8"?>'
            f'<soap:Envelope xmlns:soap="{SOAP}"><soap:Body>{cuerpo}</soap:Body></soap:Envelope>').encode('utf-8')


class Servicio(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def responder(self, estado, datos):
        self.send_response(estado)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(datos)))
        self.end_headers()
        self.wfile.write(datos)

    def do_POST(self):
        datos = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        try:
            solicitud = ET.fromstring(datos).find(f'{{{SOAP}}}Body/{{{NS}}}ComprobarLicencia/{{{NS}}}_datosSolicitud')
            if self.path.split('?')[0] != RUTA or solicitud is None:
                raise ValueError('Operación desconocida')
            usuario = int(solicitud.findtext(f'{{{NS}}}CodigoUsuario') or 0)
        except (ET.ParseError, ValueError) as e:
            falta = f'<soap:Fault><faultcode>soap:Client</faultcode><faultstring>{escape(str(e))}</faultstring></soap:Fault>'
            return self.responder(500, sobre(falta))
        sello = datetime.now(timezone.utc).strftime('%Y-%m-%dT%H:%M:%S.%fZ')
        self.responder(200, sobre(
            f'<ComprobarLicenciaResponse xmlns="{NS}"><ComprobarLicenciaResult>'
            '<CodigoRespusta>LicenciaNoValida</CodigoRespusta>'
            f'<CodigoUsuario>{usuario}</CodigoUsuario>'
            '<Mensaje>Licencia no valida</Mensaje>'
            f'<Sello>{sello}</Sello>'
            '</ComprobarLicenciaResult></ComprobarLicenciaResponse>'))


if __name__ == '__main__':
    servidor = ThreadingHTTPServer(('localhost', int(sys.argv[1]) if len(sys.argv) > 1 else 8731), Servicio)
    print(f'http://localhost:{servidor.server_port}{RUTA}', flush=True)
    servidor.serve_forever()
