# Spanish texts: one key,value per line; lines starting with # and blank lines are skipped
purchase_success_msg,Compra completada. ¡Gracias!
purchase_fail_msg,No se pudo completar la compra.

tip_txt,Consejo
loading_tip_1,Ponte a cubierto para evitar el fuego enemigo.
loading_tip_2,Los disparos a la cabeza hacen más daño.
loading_tip_3,Un botiquín recupera la salud.
loading_tip_4,La armadura recibe el daño antes que tu salud.
loading_tip_5,Un potenciador de ataque aumenta tu daño un tiempo.
loading_tip_6,La munición recogida añade cargadores a tus dos armas.
loading_tip_7,Las monedas recogidas compran armas y objetos nuevos.
loading_tip_8,El modo de apuntado concentra tus disparos.
loading_tip_9,Una mira roja indica un enemigo en tu punto de mira.
loading_tip_10,La flecha muestra de dónde vino el disparo.
loading_tip_11,Los puntos de control guardan tu salud, armadura y munición.
loading_tip_12,Menos daño, menos tiempo y más precisión dan mejor nota.
loading_tip_13,Recarga a cubierto, no al descubierto.
loading_tip_14,Los lingotes de oro se compran en la tienda.