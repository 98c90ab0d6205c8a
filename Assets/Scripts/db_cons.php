<?php
// Every player, highest points first, one a line as "name points".
try {
    require __DIR__ . '/conexion.php';
    foreach ($db->query('SELECT nombre, puntos FROM jugadores ORDER BY puntos DESC, nombre') as $fila) {
        echo $fila['nombre'], ' ', $fila['puntos'], "\n";
    }
} catch (Exception $e) {
    echo $e->getMessage();
}
